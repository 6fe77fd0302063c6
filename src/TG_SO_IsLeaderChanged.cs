using UnityEngine;

[CreateAssetMenu(fileName = "IsLeaderChanged", menuName = "BehaviorTree/Unit/Condition/IsLeaderChanged")]
public class TG_SO_IsLeaderChanged : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value = true;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        // The target is cast to TG_Unit, which gives null when the target is a building or waypoint.
        // The check is true when the target differs from the leader, compared against m_Value.
        return ((unitController.GetCurrentTarget() as TG_Unit) != unitController.GetLeader()) == m_Value;
    }
}
