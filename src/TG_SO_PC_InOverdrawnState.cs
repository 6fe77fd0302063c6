/*
 * Perk condition that passes exactly when the player manager reports IsOnOverdrawnState.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "InOverdrawnState", menuName = "Data/Card/PerkData/Requirements/InOverdrawnState", order = 1)]
public class TG_SO_PC_InOverdrawnState : TG_SO_PerkCondition
{
    public override bool IsConditionMeet()
    {
        return (MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.IsOnOverdrawnState());
    }
}
