/*
 * Runs one ability through start, update and end phases, using the requirement and effect logic of
 * the data object it wraps. UpdateDefault is meant to be called each frame: it adds the frame time
 * to a timer, asks the data whether requirements hold, and uses a running flag to pick which
 * effect call to make.
 */
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
public class TG_AbilityController
{
    #region Define Variables
    [ShowInInspector, ReadOnly]
    private TG_SO_Ability m_Data;

    [ShowInInspector, ReadOnly]
    private bool m_IsAbilityInvoked;

    [ShowInInspector, ReadOnly]
    private float m_LastTimeSinceAbilityInvoked; 
    #endregion

    #region Behaviour
    public TG_AbilityController(TG_SO_Ability data)
    {
        m_Data = data;
        m_IsAbilityInvoked = false;
        m_LastTimeSinceAbilityInvoked = 0f;
    }

    /// <summary>
    /// The default work flow of the ability effect based on the data given.    
    /// </summary>
    public void UpdateDefault(TG_IHaveAbilities abilityUser)
    {
        m_LastTimeSinceAbilityInvoked += Time.deltaTime;

        if (m_Data.IsRequirementsMeets(abilityUser, m_LastTimeSinceAbilityInvoked))
        {
            if (!m_IsAbilityInvoked)
            {
                m_Data.StartEffects(abilityUser);
                m_IsAbilityInvoked = true;
                // The timer resets only when effects start, so the requirement check sees the time
                // since the last start, not since the last end.
                m_LastTimeSinceAbilityInvoked = 0f;
            }
            else
            {
                m_Data.UpdateEffects(abilityUser);
            }           
        }
        else
        {
            if (m_IsAbilityInvoked)
            {
                m_Data.EndEffects(abilityUser);                
                m_IsAbilityInvoked = false;
            }
        }
    }
    #endregion
}
