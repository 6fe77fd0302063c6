/*
 * Condition that casts the controller to the battle scene manager and passes on its answer to
 * whether the enemy base is destroyed.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsEnemyBaseDestroyed ", menuName = "BehaviorTree/BattleManager/Condition/IsEnemyBaseDestroyed ")]
public class TG_SO_IsEnemyBaseDestroyed : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.IsEnemyBaseDestroyed();
    }
}
