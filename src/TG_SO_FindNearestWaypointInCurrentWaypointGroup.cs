/*
 * On entering the state, re-syncs a unit's index in its current waypoint group with the waypoint
 * nearest to it in straight-line distance. The index only moves in the direction of travel:
 * forward for player units and backward for all others, so a closer waypoint behind the unit is
 * ignored. Nothing happens when there is no group or when the index sits at either end of the
 * group.
 */
using UnityEngine;

public class TG_SO_FindNearestWaypointInCurrentWaypointGroup : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        if (unitController.CurrentWaypointGroup != null)
        {
            TG_WaypointGroup currentWaypointGroup = unitController.CurrentWaypointGroup;
            
            int currentWaypointGroupIndex = unitController.CurrentWaypointGroupIndex;
            // Only interior indices qualify: with 5 waypoints, the index must be 1, 2 or 3 for the
            // search to run.
            if (currentWaypointGroupIndex < unitController.CurrentWaypointGroup.waypointList.Count -1 && currentWaypointGroupIndex > 0)
            {
                Vector3 unitPosition = unitController.GetPosition();
                float currentDistance = Vector3.Distance(unitPosition, currentWaypointGroup.waypointList[currentWaypointGroupIndex].GetPosition());
                // The search starts from the current waypoint's distance and only a strictly
                // smaller distance replaces it, so a tie keeps the current index.
                int correctWaypointIndex = currentWaypointGroupIndex;
                for (int waypointIndex = 0; waypointIndex < currentWaypointGroup.waypointList.Count; waypointIndex++)
                {
                    Vector3 waypointPosition = currentWaypointGroup.waypointList[waypointIndex].GetPosition();
                    float targetDistance = Vector3.Distance(unitPosition, waypointPosition);

                    if (targetDistance < currentDistance)
                    {
                        currentDistance = targetDistance;
                        correctWaypointIndex = waypointIndex;
                    }
                }

                // Example: a player unit at index 2 whose nearest waypoint is 4 moves to index 4;
                // if the nearest is 1, the index stays at 2.
                if (unitController.CompareTag("PlayerUnit"))
                {
                    if (correctWaypointIndex > currentWaypointGroupIndex)
                    {
                        unitController.CurrentWaypointGroupIndex = correctWaypointIndex;
                    }
                }
                else
                {
                    if (correctWaypointIndex < currentWaypointGroupIndex)
                    {
                        unitController.CurrentWaypointGroupIndex = correctWaypointIndex;
                    }
                }
            }
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {
    }
}
