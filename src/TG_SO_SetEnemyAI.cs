/*
 * On entering the state, sets the enabled flag of the battle scene manager's enemies manager to
 * m_Enable, and leaves it that way on updates.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "SetEnemyAI", menuName = "BehaviorTree/BattleManager/Action/SetEnemyAI")]
public class TG_SO_SetEnemyAI : TG_SO_StateAction
{
    [SerializeField] private bool m_Enable;

    public override void StartAction(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        battleSceneManager.EnemiesManager.enabled = m_Enable;
    }

    public override void UpdateAction(TG_StateController controller)
    {

    }
}
