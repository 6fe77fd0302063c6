/*
 * State action that, on entering the state, makes the unit's stored temporary building its current
 * target; updates do nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssignBuildingAsTarget", menuName = "BehaviorTree/Unit/Action/AssignBuildingAsTarget")]
public class TG_SO_AssignBuildingAsTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_Unit unit = (TG_Unit)controller;

        unit.ChangeCurrentTarget(unit.TempTargetedBuilding);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
