/*
 * Ability condition that reads one stat from the casting unit and compares it against a configured
 * threshold. GetStats picks the stat by m_StatsType and returns either its raw current value or
 * that value divided by the unit's base value from its unit data. IsConditionMeet then applies the
 * chosen comparison with the stat on the left and the threshold on the right. The percentage flag
 * drives both steps, so the threshold and the stat are always in the same units. The ability user
 * must be a TG_Unit.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "CurrentStats", menuName = "Data/Ability/Requirement/CurrentStats")]
public class TG_SO_AC_CurrentStats : TG_SO_AbilityCondition
{
    /// <summary>
    /// Which stat GetStats reads; a type with no case leaves both value and percentage at 0.
    /// </summary>
    [SerializeField] private TG_StatsType m_StatsType;
    [SerializeField] private TG_ValueComparisonType m_ValueComparisonType;
    /// <summary>
    /// Switches both the inspector field shown and what GetStats returns, so the threshold and the
    /// stat always match in units.
    /// </summary>
    [SerializeField] private bool m_IsUsingPercentage;
    
    [ShowIf("m_IsUsingPercentage", true)] 
    [SerializeField, Range(0f,1f)] private float m_PercentageValue;
    
    [HideIf("m_IsUsingPercentage", true)] 
    [SerializeField] private float m_Value;

    public override bool IsConditionMeet(TG_IHaveAbilities abilityUser, float lastTimeSinceAbilityInvoked)
    {
        // The cast throws InvalidCastException if the user is not a TG_Unit.
        var unitUser = (TG_Unit)abilityUser;

        var statsValue = GetStats(unitUser);
        var compareWith = m_IsUsingPercentage ? m_PercentageValue : m_Value;
        
        // The stat is always the left operand. Example: current health 30 of 120 gives 0.25, so
        // EQUAL_LESS with threshold 0.3 passes and MORE_THAN fails.
        switch (m_ValueComparisonType)
        {
            case TG_ValueComparisonType.EQUAL:
                // Exact float equality, so it passes only when the stat matches the threshold
                // exactly.
                if(statsValue == compareWith) 
                    return true;
                break;
            case TG_ValueComparisonType.EQUAL_LESS:
                if(statsValue <= compareWith) 
                    return true;
                break;
            case TG_ValueComparisonType.EQUAL_MORE:
                if(statsValue >= compareWith) 
                    return true;
                break;
            case TG_ValueComparisonType.LESS_THAN:
                if(statsValue < compareWith) 
                    return true;
                break;
            case TG_ValueComparisonType.MORE_THAN:
                if(statsValue > compareWith) 
                    return true;
                break;
            // Any comparison type not listed fails the condition.
            default:
                return false;
        }

        return false;
    }

    /// <summary>
    /// Computes both the raw value and the ratio for the selected stat, then returns one of them
    /// depending on m_IsUsingPercentage.
    /// </summary>
    private float GetStats(TG_Unit unit)
    {
        float value = 0;
        float percentage = 0;
        
        switch (m_StatsType)
        {
            case TG_StatsType.ARMOR:
                value = unit.GetArmor();
                percentage = unit.GetArmor() / unit.UnitData.UnitStats.Armor;
                break;
            case TG_StatsType.ATTACK_COUNT_BEFORE_REST:
                value = unit.GetAttackCountBeforeRest();
                // The float cast makes this a fractional division, so 3 of 4 attacks left gives
                // 0.75.
                percentage = unit.GetAttackCountBeforeRest() /
                             (float)unit.UnitData.NormalAttackBehavior.AttackCountBeforeRest;
                break;
            case TG_StatsType.ATTACK_RANGE:
                value = unit.GetAttackRange();
                percentage = unit.GetAttackRange() / unit.UnitData.NormalAttackBehavior.AttackRange;
                break;
            case TG_StatsType.ATTACK_SPEED:
                value = unit.GetAttackSpeed();
                percentage = unit.GetAttackSpeed() / unit.UnitData.NormalAttackBehavior.AttackSpeed;
                break;
            case TG_StatsType.CRITICAL_MULTIPLIER:
                value = unit.GetCritDamageMultiplier();
                percentage = unit.GetCritDamageMultiplier() / unit.UnitData.NormalAttackBehavior.CritDamageMultiplier;
                break;
            case TG_StatsType.CRITICAL_RATE:
                value = unit.GetCriticalRate();
                percentage = unit.GetCriticalRate() / unit.UnitData.NormalAttackBehavior.CriticalRate;
                break;
            case TG_StatsType.CURRENT_HEALTH:
                value = unit.GetCurrentHealth();
                // Measured against the unit's current max health rather than the base health in
                // its unit data.
                percentage = unit.GetCurrentHealth() / (float)unit.GetMaxHealth();
                break;
            case TG_StatsType.DAMAGE:
                value = unit.GetDamage();
                // The base here is the mid value of the unit's normal attack damage.
                percentage = unit.GetDamage() / (float)unit.UnitData.NormalAttackBehavior.Damage.GetMidValue();
                break;
            case TG_StatsType.HITS_PER_ATTACK:
                value = unit.GetHitsPerAttack();
                percentage = unit.GetHitsPerAttack() / (float)unit.UnitData.NormalAttackBehavior.HitsPerAttack;
                break;
            case TG_StatsType.MAX_HEALTH:
                value = unit.GetMaxHealth();
                // Compares current max health to the base health point in unit data, so 150 over
                // 100 gives 1.5.
                percentage = unit.GetMaxHealth() / (float)unit.UnitData.UnitStats.HealthPoint;
                break;
            case TG_StatsType.MOVE_SPEED:
                value = unit.GetMoveSpeed();
                percentage = unit.GetMoveSpeed() / unit.UnitData.UnitStats.MoveSpeed;
                break;
            case TG_StatsType.REST_TIME:
                value = unit.GetRestTime();
                percentage = unit.GetRestTime() / unit.UnitData.NormalAttackBehavior.RestTime;
                break;
            case TG_StatsType.VIEW_DISTANCE:
                value = unit.GetViewDistance();
                percentage = unit.GetViewDistance() / unit.UnitData.UnitStats.ViewDistance;
                break;
        }

        if (m_IsUsingPercentage)
        {
            return percentage;
        }

        return value;
    }
}
