/*
 * Condition that is true when the unit's IsLeader flag equals m_Value; the default false makes it
 * pass for units that are not leaders.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "IsLeader", menuName = "BehaviorTree/Unit/Condition/IsLeader")]
public class TG_SO_IsLeader : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value = false;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        return unitController.IsLeader == m_Value;
    }
}
