/*
 * Moves every unit in the configured runtime sets into one chosen state and keeps them there while
 * this action's state runs.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "ForceChangeUnitState", menuName = "BehaviorTree/BattleManager/Action/ForceChangeUnitState")]
public class TG_SO_ForceChangeUnitState : TG_SO_StateAction
{
    [SerializeField] private List<TG_SO_UnitRuntimeSets> m_UnitSets = new List<TG_SO_UnitRuntimeSets>();
    [SerializeField] private TG_SO_State m_NewState;

    /// <summary>
    /// On entry, each unit is switched without checking, so a unit already in m_NewState is changed
    /// to it again.
    /// </summary>
    public override void StartAction(TG_StateController controller)
    {
        for (int x = 0; x < m_UnitSets.Count; x++)
        {
            for (int y = 0; y < m_UnitSets[x].Count; y++)
            {
                m_UnitSets[x].GetObject(y).ChangeToState(m_NewState);
            }
        }
    }

    /// <summary>
    /// Each update switches only units whose current state differs, which also catches units that
    /// appear in a set after entry or that leave the state.
    /// </summary>
    public override void UpdateAction(TG_StateController controller)
    {
        for (int x = 0; x < m_UnitSets.Count; x++)
        {
            for (int y = 0; y < m_UnitSets[x].Count; y++)
            {
                TG_Unit unit = m_UnitSets[x].GetObject(y);
                if(unit.CurrentState != m_NewState)
                {
                    unit.ChangeToState(m_NewState);
                }
            }
        }
    }
}
