/*
 * Asset describing one perk: its ID, name, icon, description, stacking flag, requirement
 * conditions and effects. IsRequirementsMeets checks the conditions. StartPerkEffects,
 * UpdatePerkEffects and EndPerkEffects forward the matching lifecycle call to every effect in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "PerkData", menuName = "Data/Card/PerkData/Container", order = 1)]
public class TG_SO_PerkData : ScriptableObject
{
    [SerializeField] private string m_PerkID;
    [SerializeField] private string m_PerkName;
    [SerializeField] private Sprite m_PerkIcon;
    [SerializeField, TextArea] private string m_PerkDesc;
    /// <summary>
    /// Read by TG_SO_PerkPersistent.AddPerk to decide whether a perk whose ID is already active may
    /// be added again.
    /// </summary>
    [SerializeField] private bool m_IsStackable;

    [SerializeField] private List<TG_SO_PerkCondition> m_RequirementList = new List<TG_SO_PerkCondition>();
    [SerializeField] private List<TG_SO_PerkEffect> m_PerkEffectList = new List<TG_SO_PerkEffect>();

    public string PerkID { get => m_PerkID; private set => m_PerkID = value; }
    public string PerkName { get => m_PerkName; private set => m_PerkName = value; }
    public Sprite PerkIcon { get => m_PerkIcon; private set => m_PerkIcon = value; }
    public string PerkDesc { get => m_PerkDesc; private set => m_PerkDesc = value; }
    public bool IsStackable { get => m_IsStackable; set => m_IsStackable = value; }
    public List<TG_SO_PerkCondition> RequirementList { get => m_RequirementList; private set => m_RequirementList = value; }
    public List<TG_SO_PerkEffect> PerkEffectList { get => m_PerkEffectList; private set => m_PerkEffectList = value; }

    public bool IsRequirementsMeets()
    {
        // Stops at the first failing condition; an empty list counts as met.
        for (int i = 0; i < m_RequirementList.Count; i++)
        {
            if (m_RequirementList[i].IsConditionMeet() == false)
            {
                return false;
            }
        }
        return true;
    }

    public void StartPerkEffects()
    {
        for (int i = 0; i < PerkEffectList.Count; i++)
        {
            PerkEffectList[i].OnStart();
        }
    }

    public void UpdatePerkEffects()
    {
        for (int i = 0; i < PerkEffectList.Count; i++)
        {
            PerkEffectList[i].OnUpdate();
        }
    }

    /// <summary>
    /// Call once for each StartPerkEffects call, so effects that negate their start values finish
    /// balanced.
    /// </summary>
    public void EndPerkEffects()
    {
        for (int i = 0; i < PerkEffectList.Count; i++)
        {
            PerkEffectList[i].OnEnd();
        }
    }
}
