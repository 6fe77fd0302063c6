/*
 * Condition that casts the controller to the battle scene manager and returns its own check of
 * whether the player base is destroyed.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsPlayerBaseDestroyed", menuName = "BehaviorTree/BattleManager/Condition/IsPlayerBaseDestroyed")]
public class TG_SO_IsPlayerBaseDestroyed : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.IsPlayerBaseDestroyed();
    }
}
