/*
 * Each update turns the unit's sprite toward the direction it moved since LastPosition, and logs
 * the path destination when the unit's debug flag is on.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UnitFacingPath", menuName = "BehaviorTree/Unit/Action/UnitFacingPath")]
public class TG_SO_UnitFacingPath : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        
    }

    public override void UpdateAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        if (unitController.ActivateDebug)
        {
            Debug.Log("Unit Facing Path");
            Debug.Log("path destination : " + unitController.AIPath.destination);
        }
        // When the position has not changed, the direction would be zero, so the current facing is
        // kept while the unit stands still.
        if (unitController.GetPosition() != unitController.LastPosition)
        {
            Vector3 direction = unitController.GetPosition() - unitController.LastPosition;
            unitController.UpdateSpriteFacingByDirection(direction);
        }
    }
}
