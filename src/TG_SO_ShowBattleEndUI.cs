/*
 * On entering the state, shows the battle end UI of the battle scene manager, passing
 * m_IsPlayerWinning so each asset fixes which outcome it shows.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ShowBattleEndUI", menuName = "BehaviorTree/BattleManager/Action/ShowBattleEndUI")]
public class TG_SO_ShowBattleEndUI : TG_SO_StateAction
{
    [SerializeField] private bool m_IsPlayerWinning;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.BattleEndUI.Show(m_IsPlayerWinning);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
