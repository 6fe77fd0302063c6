/*
 * Condition that holds when a unit or building controller and its current target share an
 * allegiance. Types are matched exactly with GetType, so any other controller keeps a null target.
 * A null target always gives false.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetAllegianceSameToSelf", menuName = "BehaviorTree/Building/Condition/IsTargetAllegianceSameToSelf")]
public class TG_SO_IsTargetAllegianceSameToSelf : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Allegiance controllerAllegiance = TG_Allegiance.NEUTRAL;
        TG_Allegiance targetAllegiance = TG_Allegiance.NEUTRAL;
        TG_ITargetable target = null;

        if (controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unit = (TG_Unit)controller;
            controllerAllegiance = unit.Allegiance;

            target = unit.GetCurrentTarget();
        }

        if (controller.GetType() == typeof(TG_Building))
        {
            TG_Building building = (TG_Building)controller;
            controllerAllegiance = building.CurrentAllegiance;

            target = building.GetCurrentTarget();
        }

        // A target that is neither exactly TG_Building nor TG_Unit keeps the NEUTRAL allegiance,
        // so the result is true only for a NEUTRAL controller.
        if (target != null)
        {
            if (target.GetType() == typeof(TG_Building))
            {
                targetAllegiance = ((TG_Building)target).CurrentAllegiance;
            }
            else if (target.GetType() == typeof(TG_Unit))
            {
                targetAllegiance = ((TG_Unit)target).Allegiance;
            }

            return controllerAllegiance == targetAllegiance;
        }

        return false;
    }
}
