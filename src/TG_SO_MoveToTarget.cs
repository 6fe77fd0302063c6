/*
 * On entering the state, sends the unit toward the transform of its current target; with no target
 * nothing is started, and updates do nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MoveToTarget", menuName = "BehaviorTree/Unit/Action/MoveToTarget")]
public class TG_SO_MoveToTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        if (unitController.GetCurrentTarget() != null)
        {
            Transform unitTargetTransform = unitController.GetCurrentTarget().GetTransform();
            unitController.MoveToTarget(unitTargetTransform);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
