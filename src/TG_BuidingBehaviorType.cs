using DG.Tweening;
using Pathfinding;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Only the first two members say how recapture works; the others are used by name alone.
/// </summary>
public enum TG_BuidingBehaviorType
{
    ENEMY_CAN_RECAPTURE,
    ENEMY_CANNOT_RECAPTURE,
    Type_C,
    Type_D,
    // The name the unit scan uses for the recapture mode; an alias, so no stored value moves.
    DEFAULT = ENEMY_CAN_RECAPTURE
}
