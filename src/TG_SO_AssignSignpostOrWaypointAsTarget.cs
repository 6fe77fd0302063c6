/*
 * On entering the state, points the unit at its next waypoint when one is set and otherwise at its
 * next signpost; updates do nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssignSignpostOrWaypointAsTarget", menuName = "BehaviorTree/Unit/Action/AssignSignpostOrWaypointAsTarget")]
public class TG_SO_AssignSignpostOrWaypointAsTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        // A missing or destroyed waypoint tests false in Unity, so the next signpost is used as
        // the fallback target.
        if (unitController.NextWaypoint)
        {
            unitController.ChangeCurrentTarget(unitController.NextWaypoint);
        }
        else
        {
            unitController.ChangeCurrentTarget(unitController.NextSignpost);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
