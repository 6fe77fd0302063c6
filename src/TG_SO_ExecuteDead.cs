/*
 * When a unit enters the dead state, its death behavior runs once; each update after that advances
 * its decay by the frame's elapsed time.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ExecuteDead", menuName = "BehaviorTree/Unit/Action/ExecuteDead")]
public class TG_SO_ExecuteDead : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        unitController.DeadBehavior();
    }

    public override void UpdateAction(TG_StateController controller)
    {
        TG_Unit unitController = (TG_Unit)controller;
        unitController.Decaying(Time.deltaTime);
    }
}
