/*
 * On entering the state, makes the unit saved by an earlier scan in TempTargetedUnit the current
 * target, for either a unit or a building controller.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssignUnitAsTarget", menuName = "BehaviorTree/Unit/Action/AssignUnitAsTarget")]
public class TG_SO_AssignUnitAsTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        // GetType is compared exactly, so a subclass of TG_Unit or TG_Building matches neither
        // branch and its target is left unchanged.
        if (controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unitController = (TG_Unit)controller;
            unitController.ChangeCurrentTarget(unitController.TempTargetedUnit);
        }

        if (controller.GetType() == typeof(TG_Building))
        {
            TG_Building buildingController = (TG_Building)controller;
            buildingController.ChangeCurrentTarget(buildingController.TempTargetedUnit);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
