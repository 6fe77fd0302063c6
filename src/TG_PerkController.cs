/*
 * Runs one perk's lifecycle from the perk data: each UpdatePerk call checks the requirements and
 * starts, updates or ends the perk's effects. The optional animation callbacks fire only on the
 * transitions between active and inactive.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;

//Responsible on how Perk Work (check Reqs and invoke functions)
[Serializable]
public class TG_PerkController
{
    [SerializeField][ReadOnly] TG_SO_PerkData m_PerkData;
    [SerializeField][ReadOnly] bool m_IsPerkEffectInvoked;

    public System.Action m_PerkActivationAnim;
    public System.Action m_PerkDeactivationAnim;

    public TG_PerkController(TG_SO_PerkData data)
    {
        PerkData = data;
        IsPerkEffectInvoked = false;
    }

    public TG_SO_PerkData PerkData { get => m_PerkData; private set => m_PerkData = value; }
    public bool IsPerkEffectInvoked { get => m_IsPerkEffectInvoked; private set => m_IsPerkEffectInvoked = value; }

    /// <summary>
    /// This works as a two-state switch. When requirements first hold, the effects start once;
    /// later calls that still hold only update them. When requirements fail after being active, the
    /// effects end once, and further failing calls do nothing.
    /// </summary>
    public void UpdatePerk()
    {
        if (PerkData.IsRequirementsMeets())
        {
            if(IsPerkEffectInvoked == false)
            {
                PerkData.StartPerkEffects();
                IsPerkEffectInvoked = true;

                if (m_PerkActivationAnim != null) { m_PerkActivationAnim.Invoke(); }
            }
            else
            {
                PerkData.UpdatePerkEffects();
            }
        }
        else
        {
            if (IsPerkEffectInvoked == true)
            {
                PerkData.EndPerkEffects();
                IsPerkEffectInvoked = false;

                if (m_PerkDeactivationAnim != null) { m_PerkDeactivationAnim.Invoke(); }
            }
        }
    }    

    public string GetPerkID()
    {
        return PerkData.PerkID;
    }

    /// <summary>
    /// Ends the effects like UpdatePerk does, but never fires the deactivation animation callback.
    /// </summary>
    public void DeactivatePerk()
    {
        if(IsPerkEffectInvoked == true)
        {
            PerkData.EndPerkEffects();
            IsPerkEffectInvoked = false;
        }
    }
}
