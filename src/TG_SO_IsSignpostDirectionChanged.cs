/*
 * Condition for player units that passes while the unit is within m_DistToCheck of the last
 * signpost it reached and that signpost's waypoint controller now points at a different group from
 * the one the unit is following.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsSignpostDirectionChanged", menuName = "BehaviorTree/Unit/Condition/IsSignpostDirectionChanged")]
public class TG_SO_IsSignpostDirectionChanged : TG_SO_Condition
{
    /// <summary>
    /// Distance in world units, default 3, within which the last signpost counts as near.
    /// </summary>
    [SerializeField]
    private float m_DistToCheck = 3f;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;

        // currently only used for player units
        if(unitController.LastSignpost && unitController.CompareTag("PlayerUnit"))
        {
            float distToSignpost = Vector3.Distance(unitController.LastSignpost.GetPosition(), unitController.GetPosition());
            // Groups are compared by GetHashCode. The distance test limits a switch to units that
            // are still close to the signpost.
            if (unitController.CurrentWaypointGroup.GetHashCode() != unitController.LastSignpost.waypointController.currentWaypointGroup.GetHashCode() && distToSignpost < m_DistToCheck)
            {
                Debug.Log("Signpost direction changed");
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
