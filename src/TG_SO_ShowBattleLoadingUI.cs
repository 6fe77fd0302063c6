/*
 * State action that shows the battle scene manager's loading UI once when the state starts;
 * IsLoadingCompleted reads the same UI later.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ShowBattleLoadingUI", menuName = "BehaviorTree/BattleManager/Action/ShowBattleLoadingUI")]
public class TG_SO_ShowBattleLoadingUI : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.BattleLoadingUI.Show();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
