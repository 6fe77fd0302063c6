/*
 * State action that calls PauseBattle on the battle scene manager once, when the state starts; the
 * controller must be that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "PauseBattle", menuName = "BehaviorTree/BattleManager/Action/PauseBattle")]
public class TG_SO_PauseBattle : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.PauseBattle();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
