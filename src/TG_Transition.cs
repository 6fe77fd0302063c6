/*
 * A set of conditions with two target states. IsAllConditonMeets checks them in order, stops at
 * the first that fails and returns true for an empty list; the caller picks TrueState or
 * FalseState from the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TG_Transition
{
    [SerializeField] private List<TG_SO_Condition> m_Conditions = new List<TG_SO_Condition>();
    
    [SerializeField] private TG_SO_State m_TrueState;
    public TG_SO_State TrueState => m_TrueState;
    [SerializeField] private TG_SO_State m_FalseState;
    public TG_SO_State FalseState => m_FalseState;

    public bool IsAllConditonMeets(TG_StateController controller)
    {
        for (int i = 0; i < m_Conditions.Count; i++)
        {
            if (!m_Conditions[i].IsConditionMeet(controller))
            {
                return false;
            }
        }
        return true;
    }
}
