/*
 * Each update turns a unit's sprite toward its current target, using the vector from the unit's
 * transform to the target's position. Buildings, and units without a target, are left as they are.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UnitFacingTarget", menuName = "BehaviorTree/Unit/Action/UnitFacingTarget")]
public class TG_SO_UnitFacingTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {

    }

    public override void UpdateAction(TG_StateController controller)
    {
        if (controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unitController = (TG_Unit)controller;
            if (unitController.GetCurrentTarget() != null)
            {
                Vector3 direction = unitController.GetCurrentTarget().GetPosition() - unitController.MyTransform.position;
                unitController.UpdateSpriteFacingByDirection(direction);
            }
        }
    }
}
