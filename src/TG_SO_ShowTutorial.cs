/*
 * Shows the battle scene manager's tutorial UI once on entering the state; IsTutorialFinished
 * holds again once that UI is no longer active.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ShowTutorial", menuName = "BehaviorTree/BattleManager/Action/ShowTutorial")]
public class TG_SO_ShowTutorial : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.BattleTutorialUI.Show();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
