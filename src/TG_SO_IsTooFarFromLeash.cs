/*
 * Holds when a unit is farther than maxDistance from the point it is heading to: its current
 * waypoint in the group, or its next signpost when it has no group or its index has left the
 * group. Player units treat the index as exhausted once it reaches the list count, enemy units
 * once it drops below zero. For units with neither tag, or with no waypoint or signpost to
 * measure, the distance stays 0 and the result is false.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTooFarFromLeash", menuName = "BehaviorTree/Unit/Condition/IsTooFarFromLeash")]
public class TG_SO_IsTooFarFromLeash : TG_SO_Condition
{
    [SerializeField]
    private float maxDistance;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;

        float distanceToTarget = 0;

        if(unit.CompareTag("PlayerUnit"))
        {
            if(unit.CurrentWaypointGroup == null || unit.CurrentWaypointGroupIndex >= unit.CurrentWaypointGroup.waypointList.Count)
            {
                if (unit.NextSignpost != null)
                    distanceToTarget = Vector3.Distance(unit.GetPosition(), unit.NextSignpost.GetPosition());
            }
            else
            {
                distanceToTarget = Vector3.Distance(unit.GetPosition(), unit.CurrentWaypointGroup.waypointList[unit.CurrentWaypointGroupIndex].GetPosition());
            }
        }
        else if(unit.CompareTag("EnemyUnit"))
        {
            if (unit.CurrentWaypointGroup == null || unit.CurrentWaypointGroupIndex < 0)
            {
                if (unit.NextSignpost != null)
                    distanceToTarget = Vector3.Distance(unit.GetPosition(), unit.NextSignpost.GetPosition());
            }
            else
            {
                distanceToTarget = Vector3.Distance(unit.GetPosition(), unit.CurrentWaypointGroup.waypointList[unit.CurrentWaypointGroupIndex].GetPosition());
            }
        }

        

        // Equal distance counts as within the leash, e.g. maxDistance 10 and a distance of 10 give
        // false.
        if (distanceToTarget >maxDistance)
        {
            return true;
        }
        return false;
    }
}
