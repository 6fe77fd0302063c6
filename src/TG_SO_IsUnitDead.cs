/*
 * Holds when the unit's dead flag equals m_Value, so false tests for a living unit; the controller
 * must be a TG_Unit.
 */
using Rensarex.FFT;
using UnityEngine;


[CreateAssetMenuAttribute(fileName = "IsUnitDead", menuName = "BehaviorTree/Unit/Condition/IsUnitDead")]
public class TG_SO_IsUnitDead : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        return ((TG_Unit)controller).IsDead == m_Value;
    }
}
