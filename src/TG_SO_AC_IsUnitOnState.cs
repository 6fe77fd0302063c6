/*
 * Ability condition that passes only while the casting unit's current state is the same state
 * asset assigned here. The user must be a TG_Unit.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsUnitOnState", menuName = "Data/Ability/Requirement/IsUnitOnState")]
public class TG_SO_AC_IsUnitOnState : TG_SO_AbilityCondition
{
    [SerializeField] private TG_SO_State m_UnitState;

    public override bool IsConditionMeet(TG_IHaveAbilities abilityUser, float lastTimeSinceAbilityInvoked)
    {
        var unitUser = (TG_Unit)abilityUser;
        return unitUser.CurrentState == m_UnitState;
    }
}
