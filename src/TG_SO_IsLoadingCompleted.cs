/*
 * Condition that holds once the battle scene manager's loading UI reports loading completed; the
 * controller must be the battle scene manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsLoadingCompleted", menuName = "BehaviorTree/BattleManager/Condition/IsLoadingCompleted")]
public class TG_SO_IsLoadingCompleted : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.BattleLoadingUI.IsLoadingCompleted;
    }
}
