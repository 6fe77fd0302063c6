/*
 * Discard behaviour that hands the discarded card to the player manager's ExhaustCard.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Exhaust", menuName = "Data/Card/DiscardBehavior/Exhaust", order = 1)]
public class TG_SO_Exhaust : TG_SO_DiscardBehavior
{
    public override void Activate(TG_BattleCard battleCard)
    {
        MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.ExhaustCard(battleCard, false);
    }
}
