/*
 * On entering the state, halts the unit's movement through StopMovement; updates do nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StopMovement", menuName = "BehaviorTree/Unit/Action/StopMovement")]
public class TG_SO_StopMovement : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        unitController.StopMovement();
    }

    public override void UpdateAction(TG_StateController controller)
    {
        
    }
}
