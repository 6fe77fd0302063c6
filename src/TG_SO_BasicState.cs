/*
 * Runs a state asset as a list of actions plus a list of transitions, skipping either list when it
 * is null. On start, each action's StartAction runs once in array order. On each update, every
 * UpdateAction runs first, and only then are the transitions checked.
 */
using Sirenix.OdinInspector;
using Rensarex.FFT;
using UnityEngine;

/// <summary>
/// Basic State Scriptable Object. Used to create an actual State Asset. This Basic State Scriptable Object will only run Actions and Transitions
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_BasicState", menuName = "BehaviorTree/BasicState", order = 1)]
public class TG_SO_BasicState : TG_SO_State 
{
    [SerializeField] private TG_SO_StateAction[] m_Actions;
    [SerializeField] private TG_Transition[] m_Transitions;

    public override void StartState(TG_StateController controller)
    {
        StartActions(controller);
    }

    public override void UpdateState(TG_StateController controller)
    {
        UpdateActions(controller);
        CheckTransitions(controller);
    }

    private void StartActions(TG_StateController controller)
    {
        if (m_Actions != null)
        {
            for (int index = 0; index < m_Actions.Length; index++)
            {
                m_Actions[index].StartAction(controller);
            }
        }        
    }

    private void UpdateActions(TG_StateController controller)
    {
        if (m_Actions != null)
        {
            for (int index = 0; index < m_Actions.Length; index++)
            {
                m_Actions[index].UpdateAction(controller);
            }
        }
    }

    /// <summary>
    /// Transitions are tried in array order. The first whose conditions all hold switches to its
    /// TrueState and ends the scan. Each failing one switches to its FalseState before the next is
    /// tried, so with A failing and B holding, A's FalseState is applied and then B's TrueState.
    /// </summary>
    private void CheckTransitions(TG_StateController controller)
    {
        if (m_Transitions != null)
        {
            for (int index = 0; index < m_Transitions.Length; index++)
            {
                TG_Transition transition = m_Transitions[index];

                if (transition.IsAllConditonMeets(controller))
                {
                    controller.ChangeToState(transition.TrueState);
                    return;
                }
                controller.ChangeToState(transition.FalseState);
            }
        }
    }
}
