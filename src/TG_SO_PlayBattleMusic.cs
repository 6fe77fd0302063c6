/*
 * On entering the state, picks the battle music from the type of the last event stored in the
 * persistents asset. Normal, elite and boss battles each get their own track.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "PlayBattleMusic", menuName = "BehaviorTree/BattleManager/Action/PlayBattleMusic")]
public class TG_SO_PlayBattleMusic : TG_SO_StateAction
{
    [SerializeField] private TG_SO_Persistents m_Persistents;

    public override void StartAction(TG_StateController controller)
    {
        switch (m_Persistents.eventPersistents.lastEventType)
        {
            case TG_EventPersistents.EVENTTYPE.NORMAL_BATTLE:
                TG_AudioManager.Instance.PlayNormalBattleBgm();
                break;
            case TG_EventPersistents.EVENTTYPE.ELITE_BATTLE:
                TG_AudioManager.Instance.PlayEliteBattleBgm();
                break;
            case TG_EventPersistents.EVENTTYPE.BOSS_BATTLE:
                TG_AudioManager.Instance.PlayBossBattleBgm();
                break;
            // Any other event type falls back to the normal battle music, so a value outside the
            // three battle kinds still plays music.
            default:
                TG_AudioManager.Instance.PlayNormalBattleBgm();
                break;
        }

    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
