/*
 * Base for ability requirements: each subclass decides from the user and the time since the
 * ability's last invoke.
 */
using UnityEngine;

public abstract class TG_SO_AbilityCondition : ScriptableObject
{
    public abstract bool IsConditionMeet(TG_IHaveAbilities abilityUser, float lastTimeSinceAbilityInvoked);
}
