/*
 * Condition that is true when a unit's or building's current target is gone or reports itself
 * disabled for that controller's allegiance; any other controller type gives false.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetDisabled", menuName = "BehaviorTree/Unit/Condition/IsTargetDisabled")]
public class TG_SO_IsTargetDisabled : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        if(controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unitController = (TG_Unit)controller;
            // The null check runs first, so IsDisabled is only called on an existing target. Units
            // pass Allegiance, while buildings pass CurrentAllegiance.
            return unitController.GetCurrentTarget() == null || unitController.GetCurrentTarget().IsDisabled(unitController.Allegiance);
        }
        else if(controller.GetType() == typeof(TG_Building))
        {
            TG_Building buildingController = (TG_Building)controller;
            return buildingController.GetCurrentTarget() == null || buildingController.GetCurrentTarget().IsDisabled(buildingController.CurrentAllegiance);
        }

        return false;
    }
}
