/*
 * Implements the view-distance test for units: true when the unit's temporary targeted unit exists
 * and lies within the unit's view distance in full 3D, with the boundary counting as inside.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetUnitWithinViewDistance", menuName = "BehaviorTree/Unit/Condition/IsTargetUnitWithinViewDistance")]
public class TG_SO_IsTargetUnitWithinViewDistance : TG_SO_IsTargetWithinViewDistance
{
    protected override bool IsTargetWithinViewDistance(TG_StateController controller)
    {
        // The controller is cast directly, so it must be a TG_Unit.
        TG_Unit unit = (TG_Unit)controller;

        if (unit.TempTargetedUnit)
        {
            float viewDistance = unit.GetViewDistance();
            if (Vector3.Distance(unit.GetPosition(), unit.TempTargetedUnit.GetPosition()) <= viewDistance)
            {
                return true;
            }
            return false;
        }
        return false;
    }
}
