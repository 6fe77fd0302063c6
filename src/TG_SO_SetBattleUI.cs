/*
 * On entering the state, sets the visibility of the battle scene manager's battling UI to m_Show,
 * passing true as the second argument.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetBattleUI", menuName = "BehaviorTree/BattleManager/Action/SetBattleUI")]
public class TG_SO_SetBattleUI : TG_SO_StateAction
{
    [SerializeField] private bool m_Show;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.BattlingUI.SetVisibility(m_Show, true);
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
