/*
 * State action that, once on entering the state, asks the battle scene manager to set the player
 * base health; the controller must be that manager.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetPlayerBaseHealth", menuName = "BehaviorTree/BattleManager/Action/SetPlayerBaseHealth")]
public class TG_SO_SetPlayerBaseHealth : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.SetPlayerBaseHealth();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
