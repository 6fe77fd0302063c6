/*
 * Holds when the unit's current target lies within a minimum distance, measured on the horizontal
 * plane only.
 */
using UnityEngine;


[CreateAssetMenuAttribute(fileName = "IsTargetReached", menuName = "BehaviorTree/Unit/Condition/IsTargetReached")]
public class TG_SO_IsTargetReached : TG_SO_Condition
{
    [SerializeField]
    private float m_MinDistanceToReach = 0.0f;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;
        if (unit.GetCurrentTarget() != null)
        {
            Vector3 from = unit.GetPosition();
            // Zeroing y on both ends ignores height, e.g. (0,5,0) to (3,0,4) measures 5 rather
            // than about 7.07.
            from.y = 0.0f;
            Vector3 to = unit.GetCurrentTarget().GetPosition();
            to.y = 0.0f;
            float distance = Vector3.Distance(from, to);
            return distance <= m_MinDistanceToReach;
        }
        // A missing target logs a warning and counts as not reached.
        Debug.LogWarning("Somehow target lost");
        return false;
    }
}
