/*
 * Does nothing on entry; on every update of its state it calls CountdownEnrageTimer on the battle
 * scene manager, so the countdown is driven by each update.
 */
using Sirenix.OdinInspector;
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetEnrageTimer ", menuName = "BehaviorTree/BattleManager/Action/SetEnrageTimer")]
public class TG_SO_SetEnrageTimer : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        
    }

    public override void UpdateAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.CountdownEnrageTimer();
    }
}
