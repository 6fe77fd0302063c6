/*
 * Ability asset that bundles identity text with a list of requirement conditions and a list of
 * effects. Callers check IsRequirementsMeets, then drive StartEffects, UpdateEffects and
 * EndEffects. Each of these calls every effect in list order.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AbilityData", menuName = "Data/Ability/Container")]
public class TG_SO_Ability : ScriptableObject
{
    [SerializeField] private string m_AbilityID;
    [SerializeField] private string m_AbilityName;
    [SerializeField, TextArea] private string m_Description;
    
    [SerializeField] private List<TG_SO_AbilityCondition> m_RequirementList = new List<TG_SO_AbilityCondition>();
    [SerializeField] private List<TG_SO_AbilityEffect> m_EffectList = new List<TG_SO_AbilityEffect>();
    
    public string AbilityID => m_AbilityID;
    public string AbilityName => m_AbilityName;
    public string Description => m_Description;

    public List<TG_SO_AbilityEffect> EffectList => m_EffectList;

    /// <summary>
    /// Replaces the fields with the given values. The lists are stored as references, so later
    /// changes to them also change this ability.
    /// </summary>
    public void InitializeData(string id,
        string name, string desc,
        List<TG_SO_AbilityCondition> requirements,
        List<TG_SO_AbilityEffect> effects)
    {
        m_AbilityID = id;
        m_AbilityName = name;
        m_Description = desc;
        m_RequirementList = requirements;
        m_EffectList = effects;
    }

    /// <summary>
    /// Requirements are combined with AND. The check stops at the first failing condition, and an
    /// empty list always passes.
    /// </summary>
    public bool IsRequirementsMeets(TG_IHaveAbilities abilityUser,float lastTimeSinceAbilityInvoked)
    {
        for (int i = 0; i < m_RequirementList.Count; i++)
        {
            if(m_RequirementList[i].IsConditionMeet(abilityUser, lastTimeSinceAbilityInvoked) == false) return false;
        }

        return true;
    }
    
    public void StartEffects(TG_IHaveAbilities abilityUser)
    {
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            m_EffectList[i].OnStart(abilityUser);
        }
    }

    public void UpdateEffects(TG_IHaveAbilities abilityUser)
    {
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            m_EffectList[i].OnUpdate(abilityUser);
        }
    }

    public void EndEffects(TG_IHaveAbilities abilityUser)
    {
        for (int i = 0; i < m_EffectList.Count; i++)
        {
            m_EffectList[i].OnEnd(abilityUser);
        }
    }
}
