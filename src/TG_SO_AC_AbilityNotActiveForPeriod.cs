/*
 * Ability condition that passes once the time given since this ability was last invoked reaches
 * the wait period, two by default.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AbilityNotActiveForPeriod", menuName = "Data/Ability/Requirement/AbilityNotActiveForPeriod")]
public class TG_SO_AC_AbilityNotActiveForPeriod : TG_SO_AbilityCondition
{
    [SerializeField] private float m_WaitPeriod = 2f;

    public override bool IsConditionMeet(TG_IHaveAbilities abilityUser, float lastTimeSinceAbilityInvoked)
    {
        return lastTimeSinceAbilityInvoked >= m_WaitPeriod;
    }
}
