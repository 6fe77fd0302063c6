/*
 * Defines stat identifiers, two modifier calculation kinds and five value comparisons.
 */
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Each value is set explicitly and 9, 11 and 12 are skipped, so every name keeps its number when
/// members are added.
/// </summary>
public enum TG_StatsType
{
    NONE = 0,
    MAX_HEALTH = 1,
    CURRENT_HEALTH = 2,
    ARMOR = 3,
    VIEW_DISTANCE = 4,
    MOVE_SPEED = 5,
    DAMAGE = 6,
    CRITICAL_RATE = 7,
    CRITICAL_MULTIPLIER = 8,
    HITS_PER_ATTACK = 10,
    ATTACK_SPEED = 13, // this is the speed of the attack 'animation'.
    ATTACK_COUNT_BEFORE_REST = 14,
    REST_TIME = 15,
    ATTACK_RANGE = 16,
    USAGE_COST = 17,
    MANA_GENERATION_RATE = 18,
    MANA_PER_GENERATION = 19,
    USAGE_COUNT = 20,
}

public enum TG_StatsModifierCalculationType
{
    /// <summary>
    /// NONE is zero, the default when no calculation is chosen.
    /// </summary>
    NONE,
    INCREASE,       // (+X)
    MULTIPLY        // (Xx)
}

public enum TG_ValueComparisonType
{
    EQUAL, 
    EQUAL_LESS, 
    EQUAL_MORE,
    LESS_THAN,
    MORE_THAN
}
