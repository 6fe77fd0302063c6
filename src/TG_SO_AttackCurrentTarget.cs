/*
 * Each update makes a unit or a building attack its current target. It passes the frame time,
 * itself as attacker, the target as TG_IDamageable and its own attack behavior to Attack. Targets
 * that are not damageable are skipped, and a unit does not attack its own leader.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AttackCurrentTarget", menuName = "BehaviorTree/Unit/Action/AttackCurrentTarget")]
public class TG_SO_AttackCurrentTarget : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {

    }

    public override void UpdateAction(TG_StateController controller)
    {
        if (controller.GetType() == typeof(TG_Unit))
        {
            TG_Unit unitController = (TG_Unit)controller;

            // The cast to UnityEngine.Object makes this a Unity object comparison, so a unit whose
            // target was set to its leader by the follow action does not hit it.
            if ((Object)unitController.GetCurrentTarget() != unitController.GetLeader())
            {
                // The is test also fails for a null target, so Attack is only called when a target
                // exists.
                if (unitController.GetCurrentTarget() is TG_IDamageable)
                {
                    unitController.Attack(Time.deltaTime, controller, (TG_IDamageable)unitController.GetCurrentTarget(), unitController.GetAttackBehavior());
                }
            }
        }                
        else if (controller.GetType() == typeof(TG_Building))
        {
            TG_Building buildingController = (TG_Building)controller;

            if (buildingController.GetCurrentTarget() is TG_IDamageable)
            {
                buildingController.Attack(Time.deltaTime, controller, (TG_IDamageable)buildingController.GetCurrentTarget(), buildingController.GetAttackBehavior());
            }
        }
    }
}
