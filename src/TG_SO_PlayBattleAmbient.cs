/*
 * On entering the state, starts the battle ambient sound through the audio manager singleton, and
 * skips it when no instance exists.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "PlayBattleAmbient", menuName = "BehaviorTree/BattleManager/Action/PlayBattleAmbient")]
public class TG_SO_PlayBattleAmbient : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        if (TG_AudioManager.Instance)
            TG_AudioManager.Instance.PlayBattleAmbient();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
