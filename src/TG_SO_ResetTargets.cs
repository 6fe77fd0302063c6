/*
 * On entering the state, clears the unit's saved scan results through ResetTempTargets; updates do
 * nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ResetTargets", menuName = "BehaviorTree/Unit/Action/ResetTargets")]
public class TG_SO_ResetTargets : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        unitController.ResetTempTargets();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
