/*
 * Discard behaviour that hands the discarded card to the player manager's DestroyCard.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Destroy", menuName = "Data/Card/DiscardBehavior/Destroy", order = 1)]
public class TG_SO_Destroy : TG_SO_DiscardBehavior
{
    public override void Activate(TG_BattleCard battleCard)
    {
        MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DestroyCard(battleCard, false);
    }
}
