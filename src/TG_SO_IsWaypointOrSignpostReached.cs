/*
 * Marked obsolete, this condition holds when a unit comes strictly closer than detectionRange to
 * its next waypoint or signpost. With a waypoint group it uses a tag rule to decide whether the
 * unit has moved past the group onto its signpost: player units once the index reaches the list
 * count, enemy units once it drops below zero.
 */
using System;
using Rensarex.FFT;
using UnityEngine;

[Obsolete]
public class TG_SO_IsWaypointOrSignpostReached : TG_SO_Condition
{
    [SerializeField]
    private float detectionRange;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;


        //Waypoint Check
        if (unit.CurrentWaypointGroup != null)
        {
            bool isMovingToSignpost = false;
            // Units with neither tag never switch to the signpost branch.
            if(unit.CompareTag("PlayerUnit"))
            {
                if(unit.CurrentWaypointGroupIndex >= unit.CurrentWaypointGroup.waypointList.Count)
                {
                    isMovingToSignpost = true;
                }
            }
            else if(unit.CompareTag("EnemyUnit"))
            {
                if (unit.CurrentWaypointGroupIndex < 0)
                {
                    isMovingToSignpost = true;
                }
            }

            if (!isMovingToSignpost)
            {
                // The distance is taken to NextWaypoint, not to the group entry at the current
                // index.
                TG_Waypoint waypoint = unit.NextWaypoint;

                if (waypoint != null)
                {
                    if (Vector3.Distance(waypoint.GetPosition(), unit.GetPosition()) < detectionRange)
                    {
                        return true;
                    }

                }

            }
            else
            {
                if (unit.NextSignpost != null)
                {
                    if (Vector3.Distance(unit.NextSignpost.GetPosition(), unit.GetPosition()) < detectionRange)
                    {
                        return true;
                    }
                }
                else
                {
                    // Heading for a signpost with none set counts as reached, unlike the no-group
                    // branch below, which returns false in that case.
                    return true;
                }
            }

            
        }
        else // Signpost check
        {
            if (unit.NextSignpost != null)
            {
                if (Vector3.Distance(unit.NextSignpost.GetPosition(), unit.GetPosition()) < detectionRange)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
