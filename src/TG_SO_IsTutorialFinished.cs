/*
 * Condition that holds while the battle scene manager's tutorial UI is not active, so it is true
 * whenever no tutorial is showing.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsTutorialFinished", menuName = "BehaviorTree/BattleManager/Condition/IsTutorialFinished")]
public class TG_SO_IsTutorialFinished : TG_SO_Condition
{
    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return !battleSceneManager.BattleTutorialUI.IsActive();
    }
}
