/*
 * State action that calls ResumeBattle on the battle scene manager once, when the state starts;
 * the controller must be that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ResumeBattle", menuName = "BehaviorTree/BattleManager/Action/ResumeBattle")]
public class TG_SO_ResumeBattle : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.ResumeBattle();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
