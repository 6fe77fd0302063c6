/*
 * On entering the state, works out where a unit travels next along the signpost network. A unit
 * without a next signpost starts on the group of the signpost nearest to it. A unit within
 * m_MinDistanceToReachDestination of its next signpost records that signpost as LastSignpost and
 * switches to its group. Player units walk a group forward from index 0 toward its endPoint, while
 * enemy units walk a random enemy group backward from its last index toward its startPoint.
 * GetNextWaypoint then picks the waypoint to head for, corrected by path length. Updates do
 * nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScanNextSignpostAndWaypoint", menuName = "BehaviorTree/Unit/Action/ScanNextSignpostAndWaypoint")]
public class TG_SO_ScanNextSignpostAndWaypoint : TG_SO_StateAction
{
    /// <summary>
    /// Signpost runtime set, used only to find the first signpost for a unit that has none.
    /// </summary>
    [SerializeField]
    private TG_SO_SignpostRuntimeSets m_SignpostRuntimeSets;

    /// <summary>
    /// Reach radius in world units: it decides when a signpost counts as reached and, measured
    /// without height, when a waypoint counts as reached.
    /// </summary>
    [SerializeField]
    public float m_MinDistanceToReachDestination;

    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        if (unitController.NextSignpost == null)
        {
            // calculate first signpost
            TG_Signpost tempSignpost = GetNearestSignpost(unitController);
            if (unitController.CompareTag("PlayerUnit"))
            {
                // Player units take whichever group the signpost's controller currently points to,
                // start at its first waypoint and aim for the group's endPoint.
                unitController.CurrentWaypointGroup = tempSignpost.waypointController.currentWaypointGroup;
                unitController.CurrentWaypointGroupIndex = 0;
                unitController.NextSignpost = (TG_Signpost)unitController.CurrentWaypointGroup.endPoint;
            }
            else if(unitController.CompareTag("EnemyUnit"))
            {
                // Enemy units take a random enemy group, start at its last waypoint and walk back
                // toward its startPoint.
                unitController.CurrentWaypointGroup = tempSignpost.waypointController.GetRandomEnemyWaypointGroup();
                unitController.CurrentWaypointGroupIndex = unitController.CurrentWaypointGroup.waypointList.Count - 1;
                unitController.NextSignpost = (TG_Signpost)unitController.CurrentWaypointGroup.startPoint;
            }
        }
        else
        {
            float distToSignpost = Vector3.Distance(unitController.GetPosition(), unitController.NextSignpost.GetPosition());
            // Example: with a reach radius of 1.5, a unit 1.2 from its next signpost has reached
            // it and moves on to the following group; at 2.0 it keeps its current group.
            if (distToSignpost < m_MinDistanceToReachDestination)
            {
                TG_Signpost newSignpostPosition = unitController.NextSignpost;
                unitController.LastSignpost = newSignpostPosition;

                if (unitController.CompareTag("PlayerUnit"))
                {
                    unitController.CurrentWaypointGroup = newSignpostPosition.waypointController.currentWaypointGroup;
                    unitController.CurrentWaypointGroupIndex = 0;
                    // When the signpost has no group, a player unit keeps the reached signpost as
                    // NextSignpost and NextWaypoint is not reassigned below.
                    if (unitController.CurrentWaypointGroup != null)
                        unitController.NextSignpost = (TG_Signpost)unitController.CurrentWaypointGroup.endPoint;
                }
                else if (unitController.CompareTag("EnemyUnit"))
                {
                    unitController.CurrentWaypointGroup = newSignpostPosition.waypointController.GetRandomEnemyWaypointGroup();
                    // A signpost with no enemy direction ends the route; the unit keeps it as its goal.
                    if (unitController.CurrentWaypointGroup != null)
                    {
                        unitController.CurrentWaypointGroupIndex = unitController.CurrentWaypointGroup.waypointList.Count - 1;
                        unitController.NextSignpost = (TG_Signpost)unitController.CurrentWaypointGroup.startPoint;
                    }
                }
            }
        }

        // make sure units back tracking the signpost when the signpost direction is changed by the player
        if (unitController.LastSignpost != null)
        {
            // The fixed 3 matches the default m_DistToCheck of the signpost-direction condition.
            // Near the last signpost, a player unit re-reads that signpost's current group on
            // every entry and restarts at index 0.
            if(Vector3.Distance(unitController.LastSignpost.GetPosition(), unitController.GetPosition()) < 3f)
            {
                if (unitController.CompareTag("PlayerUnit"))
                {
                    unitController.CurrentWaypointGroup = unitController.LastSignpost.waypointController.currentWaypointGroup;
                    unitController.CurrentWaypointGroupIndex = 0;
                    unitController.NextSignpost = (TG_Signpost)unitController.CurrentWaypointGroup.endPoint;
                }
            }
        }

        // Without a group, NextWaypoint is not reassigned and keeps its previous value.
        if (unitController.CurrentWaypointGroup != null)
        {
            unitController.NextWaypoint = GetNextWaypoint(unitController);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }

    private TG_Signpost GetNearestSignpost(TG_Unit unitController)
    {
        return m_SignpostRuntimeSets.GetNearestSignpost(unitController.MyTransform.position);
    }

    /// <summary>
    /// Returns the waypoint the unit should head for and advances CurrentWaypointGroupIndex as
    /// waypoints are reached. It returns null once the unit is at the end of its group in its
    /// direction of travel, or when the unit has neither tag.
    /// </summary>
    private TG_Waypoint GetNextWaypoint(TG_Unit unitController)
    {
        TG_Waypoint tempWaypoint = null;

        if (unitController.CompareTag("PlayerUnit"))
        {
            // Player units stop advancing at the last index: with 4 waypoints, indices 0 to 2 can
            // move on, and index 3 yields null.
            if (unitController.CurrentWaypointGroupIndex < unitController.CurrentWaypointGroup.waypointList.Count - 1)
            {
                // check last point distance
                TG_Waypoint upcomingWaypoint = unitController.CurrentWaypointGroup.waypointList[unitController.CurrentWaypointGroupIndex];
                Vector3 upcomingPositionConstraintY = upcomingWaypoint.GetPosition();
                // Height is zeroed on both points, so whether a waypoint is reached depends only
                // on horizontal distance.
                upcomingPositionConstraintY.y = 0f;
                Vector3 unitPositionConstraintY = unitController.GetPosition();
                unitPositionConstraintY.y = 0f;
                float distUpcomingToUnitConstraintY = Vector3.Distance(upcomingPositionConstraintY, unitPositionConstraintY);
                if (distUpcomingToUnitConstraintY < m_MinDistanceToReachDestination)
                {
                    // Reaching the upcoming waypoint moves the index one step and targets the
                    // following waypoint straight away.
                    unitController.CurrentWaypointGroupIndex++;
                    tempWaypoint = unitController.CurrentWaypointGroup.waypointList[unitController.CurrentWaypointGroupIndex];
                }
                else
                {
                    tempWaypoint = upcomingWaypoint;
                }
            }
            else
            {
                tempWaypoint = null;
            }
        }
        else if (unitController.CompareTag("EnemyUnit"))
        {
            // Enemy units count down and stop at index 0, mirroring the player case.
            if(unitController.CurrentWaypointGroupIndex > 0)
            {
                // check last point distance
                TG_Waypoint upcomingWaypoint = unitController.CurrentWaypointGroup.waypointList[unitController.CurrentWaypointGroupIndex];
                Vector3 upcomingPositionConstraintY = upcomingWaypoint.GetPosition();
                upcomingPositionConstraintY.y = 0f;
                Vector3 unitPositionConstraintY = unitController.GetPosition();
                unitPositionConstraintY.y = 0f;
                float distUpcomingToUnitConstraintY = Vector3.Distance(upcomingPositionConstraintY, unitPositionConstraintY);
                if (distUpcomingToUnitConstraintY < m_MinDistanceToReachDestination)
                {
                    unitController.CurrentWaypointGroupIndex--;
                    tempWaypoint = unitController.CurrentWaypointGroup.waypointList[unitController.CurrentWaypointGroupIndex];
                }
                else
                {
                    tempWaypoint = upcomingWaypoint;
                }
            }
            else
            {
                tempWaypoint = null;
            }
        }
        else
        {
            tempWaypoint = null;
            Debug.LogError("Only can be used for player unit or enemy unit");
        }

        if (unitController.CurrentWaypointGroupIndex < unitController.CurrentWaypointGroup.waypointList.Count)
        {
            // The path-length correction runs only when a waypoint was chosen above.
            if (tempWaypoint != null)
            {
                // check by path length
                Vector3 unitPosition = unitController.GetPosition();
                Vector3 candidatePosition = tempWaypoint.GetPosition();
                // Each waypoint in the group is tried as a path goal from the unit's position, and
                // the index with the shortest path wins.
                float shortestDistance = Mathf.Infinity;
                int correctWaypointIndex = unitController.CurrentWaypointGroupIndex;
                for (int waypointIndex = 0; waypointIndex < unitController.CurrentWaypointGroup.waypointList.Count; waypointIndex++)
                {
                    Vector3 testedWaypointPosition = unitController.CurrentWaypointGroup.waypointList[waypointIndex].GetPosition();

                    // A path is built from the unit to this waypoint and handed to AstarPath. The
                    // empty loop below polls IsDone, so this method returns only after the path to
                    // every waypoint has finished.
                    Pathfinding.Path testingPath = Pathfinding.ABPath.Construct(unitPosition, testedWaypointPosition, null);
                    AstarPath.StartPath(testingPath);

                    // wait for the pathfinding to complete
                    do
                    {
                    }
                    while (!testingPath.IsDone());

                    // GetTotalLength is the length of the walked path, so a waypoint close in a
                    // straight line but behind an obstacle can lose to a farther one.
                    float totalDistance = testingPath.GetTotalLength();
                    if (unitController.ActivateDebug)
                    {
                        Debug.Log("distance to  " + unitController.CurrentWaypointGroup.waypointList[waypointIndex].name + " = " + totalDistance);
                    }
                    if(totalDistance < shortestDistance)
                    {
                        shortestDistance = totalDistance;
                        correctWaypointIndex = waypointIndex;
                    }
                }

                // As in the nearest-waypoint action, the index only moves in the direction of
                // travel. For a player unit at index 1, a shortest path to index 3 sets the index
                // to 3, while a shortest path to index 0 leaves it at 1.
                if (unitController.CompareTag("PlayerUnit"))
                {
                    if (correctWaypointIndex > unitController.CurrentWaypointGroupIndex)
                    {
                        unitController.CurrentWaypointGroupIndex = correctWaypointIndex;
                    }
                }
                else
                {
                    if (correctWaypointIndex < unitController.CurrentWaypointGroupIndex)
                    {
                        unitController.CurrentWaypointGroupIndex = correctWaypointIndex;
                    }
                }

                // The waypoint is re-read from the possibly updated index, so it can differ from
                // the one chosen by distance earlier.
                tempWaypoint = unitController.CurrentWaypointGroup.waypointList[unitController.CurrentWaypointGroupIndex];
            }
        }

        return tempWaypoint;
    }
}
