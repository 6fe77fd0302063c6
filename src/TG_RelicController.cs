/*
 * Tracks whether one relic's effects are running. UpdateRelic, called repeatedly, starts the
 * effects and fires the activation callback when the requirements become met, and updates them
 * while they stay met. It ends them and fires the deactivation callback when the requirements stop
 * being met. DeactivateRelic ends running effects without any callback, and the invoked flag only
 * changes inside this class.
 */
using System;
using UnityEngine;

[Serializable]
public class TG_RelicController
{
    [SerializeField] 
    [Sirenix.OdinInspector.ReadOnly]
    private TG_SO_RelicData m_RelicData;
    
    public TG_SO_RelicData RelicData
    {
        get => m_RelicData;
        private set => m_RelicData = value;
    }
    
    [SerializeField] 
    [Sirenix.OdinInspector.ReadOnly]
    private bool m_IsRelicEffectInvoked;
    public bool IsRelicEffectInvoked
    {
        get => m_IsRelicEffectInvoked;
        private set => m_IsRelicEffectInvoked = value;
    }

    /// <summary>
    /// Assigned by the relic UI manager; both are invoked with ?., so they may be left unset.
    /// </summary>
    public Action m_RelicActivationAnim;
    public Action m_RelicDeactivationAnim;
    
    
    public TG_RelicController(TG_SO_RelicData data)
    {
        RelicData = data;
        IsRelicEffectInvoked = false;
    }

    public void UpdateRelic()
    {
        if (RelicData.IsRequirementsMeets())
        {
            if (IsRelicEffectInvoked == false)
            {
                RelicData.StartRelicEffects();
                IsRelicEffectInvoked = true;
                m_RelicActivationAnim?.Invoke();
            }
            else
            {
                RelicData.UpdateRelicEffects();
            }
        }
        else
        {
            if (IsRelicEffectInvoked)
            {
                RelicData.EndRelicEffects();
                IsRelicEffectInvoked = false;
                m_RelicDeactivationAnim?.Invoke();
            }
        }
    }

    public void DeactivateRelic()
    {
        if (IsRelicEffectInvoked)
        {
            RelicData.EndRelicEffects();
            IsRelicEffectInvoked = false;
        }
    }
}
