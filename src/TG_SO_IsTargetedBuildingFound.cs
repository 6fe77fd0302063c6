/*
 * Holds when having a temporary targeted building matches m_Value, so false tests for no building;
 * the controller must be a TG_Unit for the cast to succeed.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetedBuildingFound", menuName = "BehaviorTree/Unit/Condition/IsTargetedBuildingFound")]
public class TG_SO_IsTargetedBuildingFound : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;
        return (unit.TempTargetedBuilding != null) == m_Value;
    }
}
