/*
 * Shows the battle scene manager's battle start UI once on entering the state;
 * IsBattleStartAnimCompleted later reads that UI's animation flag.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ShowBattleStartUI", menuName = "BehaviorTree/BattleManager/Action/ShowBattleStartUI")]
public class TG_SO_ShowBattleStartUI : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.BattleStartUI.Show();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
