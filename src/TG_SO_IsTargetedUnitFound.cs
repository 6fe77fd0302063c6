/*
 * Checks, for a unit or a building, whether having a temporary targeted unit matches m_Value,
 * which defaults to true. Only controllers whose exact type is TG_Unit or TG_Building are checked;
 * any other yields false whatever m_Value is.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetedUnitFound", menuName = "BehaviorTree/Unit/Condition/IsTargetedUnitFound")]
public class TG_SO_IsTargetedUnitFound : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value = true;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        if(controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unit = (TG_Unit)controller;
            return (unit.TempTargetedUnit != null) == m_Value;
        }
        else if(controller.GetType() == typeof(TG_Building))
        {
            TG_Building unit = (TG_Building)controller;
            return (unit.TempTargetedUnit != null) == m_Value;
        }
        
        return false;
    }
}
