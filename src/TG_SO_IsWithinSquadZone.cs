/*
 * Holds when the unit has a leader and lies within m_SquadZoneRadius of it in full 3D distance,
 * edge included; a unit without a leader counts as outside.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "IsWithinSquadZone", menuName = "BehaviorTree/Unit/Condition/IsWithinSquadZone")]
public class TG_SO_IsWithinSquadZone : TG_SO_Condition
{
    [SerializeField]
    private float m_SquadZoneRadius;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;

        bool isWithin= false;

        if(unit.GetLeader() != null)
        {
            isWithin = Vector3.Distance(unit.GetPosition(), unit.GetLeader().GetPosition()) <= m_SquadZoneRadius;
        }

        return isWithin;
    }
}
