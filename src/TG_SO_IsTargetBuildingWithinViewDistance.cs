/*
 * View-distance check against the building saved in TempTargetedBuilding. It measures from the
 * unit to the nearest point on the building collider's bounds, so the edge of a wide building
 * counts rather than its centre.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetBuildingWithinViewDistance", menuName = "BehaviorTree/Unit/Condition/IsTargetBuildingWithinViewDistance")]
public class TG_SO_IsTargetBuildingWithinViewDistance : TG_SO_IsTargetWithinViewDistance
{
    protected override bool IsTargetWithinViewDistance(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        // No saved building, or a destroyed one, tests false and the condition gives false.
        if(unitController.TempTargetedBuilding)
        {
            float unitViewDistance = unitController.GetViewDistance();
            Vector3 targetClosestPoint = unitController.TempTargetedBuilding.BuildingCollider.ClosestPointOnBounds(unitController.GetPosition());

            if (Vector3.Distance(unitController.GetPosition(), targetClosestPoint) <= unitViewDistance)
            {
                return true;
            }
        }
        return false;
    }
}
