/*
 * Condition that is true when whether the unit has a leader equals m_Value; with the default true,
 * it passes only when a leader exists.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "HaveLeader", menuName = "BehaviorTree/Unit/Condition/HaveLeader")]
public class TG_SO_HaveLeader : TG_SO_Condition
{
    [SerializeField]
    private bool m_Value = true;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        if(m_Value != unitController.HaveLeader())
        {
            return false;
        }

        return true;
    }
}
