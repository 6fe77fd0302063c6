/*
 * On entering the state, shows or hides the battle pause UI depending on m_Show; it does nothing
 * on updates.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetBattlePauseUI", menuName = "BehaviorTree/BattleManager/Action/SetBattlePauseUI")]
public class TG_SO_SetBattlePauseUI : TG_SO_StateAction
{
    [SerializeField] private bool m_Show;
    [SerializeField] private TG_SO_BattleSceneDebugger m_BattleSceneDebuger;
    [SerializeField] private TG_SO_Persistents m_Persistents;
    [SerializeField] private TG_SO_RelicPersistents m_RelicPersistents;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        if(m_Show)
        {
            // Showing passes the manager's current PauseState, so the UI is shown for whatever
            // value it holds when the state starts.
            battleSceneManager.BattlePauseUI.Show(battleSceneManager.PauseState);
        }
        else
        {
            battleSceneManager.BattlePauseUI.Hide();
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
