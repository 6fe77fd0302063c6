/*
 * Ability condition that ignores the invoke time it is given and passes once the unit's time since
 * its last attack reaches the wait period.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NotAttackingForPeriod", menuName = "Data/Ability/Requirement/NotAttackingForPeriod")]
public class TG_SO_AC_NotAttackingForPeriod : TG_SO_AbilityCondition
{
    [SerializeField] private float m_WaitPeriod = 2f;

    public override bool IsConditionMeet(TG_IHaveAbilities abilityUser,float lastTimeSinceAbilityInvoked)
    {
        return ((TG_Unit)abilityUser).TimePassedAfterAttacking >= m_WaitPeriod;
    }
}
