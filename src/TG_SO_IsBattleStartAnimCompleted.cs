/*
 * Condition for the battle scene manager that holds once its battle start UI reports its animation
 * as completed; the controller must be that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsBattleStartAnimCompleted", menuName = "BehaviorTree/BattleManager/Condition/IsBattleStartAnimCompleted")]
public class TG_SO_IsBattleStartAnimCompleted : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.BattleStartUI.IsAnimationCompleted;
    }
}
