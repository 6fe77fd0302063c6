/*
 * On entering the state, stops the background music through the audio manager singleton, doing
 * nothing when no instance exists.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "StopMusic", menuName = "BehaviorTree/BattleManager/Action/StopMusic")]
public class TG_SO_StopMusic : TG_SO_StateAction
{
    public override void StartAction(TG_StateController controller)
    {
        if (TG_AudioManager.Instance)
            TG_AudioManager.Instance.StopBgm();
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
