/*
 * Makes a unit follow its leader. On entering the state, the leader becomes the unit's current
 * target. Each update then copies the leader's signposts, next waypoint, waypoint group and group
 * index onto the unit, so the unit continues along the route from wherever the leader is.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssignLeaderAsTarget", menuName = "BehaviorTree/Unit/Action/AssignLeaderAsTarget")]
public class TG_SO_AssignLeaderAsTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        unitController.ChangeCurrentTarget(unitController.GetLeader());
    }

    public override void UpdateAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        // Unity's object test is false when there is no leader or the leader was destroyed, so in
        // that case no route data is copied.
        if (unitController.GetLeader())
        {
            TG_Unit leader = unitController.GetLeader();
            unitController.NextSignpost = leader.NextSignpost;
            unitController.LastSignpost = leader.LastSignpost;
            unitController.NextWaypoint = leader.NextWaypoint;
            unitController.CurrentWaypointGroup = leader.CurrentWaypointGroup;
            unitController.CurrentWaypointGroupIndex = leader.CurrentWaypointGroupIndex;
        }
    }
}
