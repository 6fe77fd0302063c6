/*
 * Attack-range check against the building the unit saved in TempTargetedBuilding. It measures from
 * the unit to the closest point on the building collider's bounds, so a large building counts as
 * in range from its edge rather than from its centre.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetBuildingWithinAttackRange", menuName = "BehaviorTree/Unit/Condition/IsTargetBuildingWithinAttackRange")]
public class TG_SO_IsTargetBuildingWithinAttackRange : TG_SO_IsTargetWithinAttackRange
{
    protected override bool IsTargetWithinAttackRange(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        if(unitController.TempTargetedBuilding)
        {
            float unitAttackRange = unitController.GetAttackRange();
            // ClosestPointOnBounds returns the unit's own position when the unit is inside the
            // bounds, which gives a distance of 0 and a pass.
            Vector3 targetClosestPoint = unitController.TempTargetedBuilding.BuildingCollider.ClosestPointOnBounds(unitController.GetPosition());

            if (Vector3.Distance(unitController.GetPosition(), targetClosestPoint) <= unitAttackRange)
            {
                return true;
            }
        }

        return false;
    }
}
