/*
 * On entering the state, records the battle outcome on the battle scene manager: Win when
 * m_IsPlayerWinning is set, otherwise Lose. One asset serves each outcome, and updates do nothing.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetPlayerBattleResult", menuName = "BehaviorTree/BattleManager/Action/SetPlayerBattleResult")]
public class TG_SO_SetPlayerBattleResult : TG_SO_StateAction
{
    [SerializeField] private bool m_IsPlayerWinning;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        if (m_IsPlayerWinning)
        {
            battleSceneManager.Win();
        }
        else
        {
            battleSceneManager.Lose();
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
