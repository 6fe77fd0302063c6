/*
 * Holds when the unit's own too-far-from-leader test matches m_Value, which defaults to true; the
 * controller must be a TG_Unit.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "IsToFarFromLeader", menuName = "BehaviorTree/Unit/Condition/IsToFarFromLeader")]
public class TG_SO_IsToFarFromLeader : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value = true;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;
        return (unit.IsToFarFromLeader() == m_Value);

    }
}
