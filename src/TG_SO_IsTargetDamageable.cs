/*
 * Condition that is true only when the unit's current target implements TG_IDamageable; a null
 * target fails the is test and gives false.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsTargetDamageable", menuName = "BehaviorTree/Unit/Condition/IsTargetDamageable")]
public class TG_SO_IsTargetDamageable : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        if(unitController.GetCurrentTarget() is TG_IDamageable)
        {
            return true;
        }
        return false;
    }
}
