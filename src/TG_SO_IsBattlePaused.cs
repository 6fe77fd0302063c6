/*
 * Condition that casts the controller to the battle scene manager and holds when its pause flag
 * equals m_Value, so false tests for running.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "IsBattlePaused", menuName = "BehaviorTree/BattleManager/Condition/IsBattlePaused")]
public class TG_SO_IsBattlePaused : TG_SO_Condition
{
    [SerializeField] private bool m_Value;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        TG_BattleSceneManager battleSceneManager = (TG_BattleSceneManager)controller;

        return battleSceneManager.IsPaused == m_Value;
    }
}
