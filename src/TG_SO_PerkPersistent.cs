/*
 * Asset that keeps the active perks as TG_PerkController instances. AddPerk wraps perk data in a
 * new controller, and RemovePerk deactivates one and drops it. UpdateActivePerks forwards the
 * update to each controller, and m_OnPerkCountChange lets listeners react when the list changes.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_PerkPersistent", menuName = "Persistents/Perk", order = 0)]
public class TG_SO_PerkPersistent : ScriptableObject
{
    [SerializeField, ReadOnly] private List<TG_PerkController> m_ActivePerks = new List<TG_PerkController>();
    public List<TG_PerkController> ActivePerks { get => m_ActivePerks; private set => m_ActivePerks = value; }

    /// <summary>
    /// Raised after each successful add and after every RemovePerk call, even one that removed
    /// nothing.
    /// </summary>
    public Action m_OnPerkCountChange;

    [Button("Reset Data")]
    public void Reset()
    {
        // Replaces the list without deactivating the old perks and without raising
        // m_OnPerkCountChange.
        ActivePerks = new List<TG_PerkController>();
    }

    public void UpdateActivePerks()
    {
        // Walking backwards means that if an update removes its own entry from this list, each
        // remaining perk is still visited.
        for (int i = ActivePerks.Count - 1; i >= 0 ; i--)
        {
            ActivePerks[i].UpdatePerk();
        }
    }

    public void AddPerk(TG_SO_PerkData perkData)
    {
        // A non-stackable perk whose ID is already active is ignored and raises no event; a
        // stackable one gets another controller.
        if (IsPerkExisted(perkData.PerkID) == false)
        {
            TG_PerkController perk = new TG_PerkController(perkData);
            m_ActivePerks.Add(perk);
            m_OnPerkCountChange?.Invoke();
        }
        else
        {
            if (perkData.IsStackable)
            {
                TG_PerkController perk = new TG_PerkController(perkData);
                m_ActivePerks.Add(perk);
                m_OnPerkCountChange?.Invoke();
            }
        }
    }

    public void RemovePerk(TG_SO_PerkData perkData)
    {
        // Only the last-added controller with that ID is removed, and it is deactivated before
        // leaving the list.
        for (int i = m_ActivePerks.Count - 1; i >= 0; i--)
        {
            if (m_ActivePerks[i].PerkData.PerkID == perkData.PerkID)
            {
                m_ActivePerks[i].DeactivatePerk();
                m_ActivePerks.RemoveAt(i);
                break;
            }
        }
        m_OnPerkCountChange?.Invoke();
    }

    private bool IsPerkExisted(string perkID)
    {
        for (int i = 0; i < m_ActivePerks.Count; i++)
        {
            if (m_ActivePerks[i].PerkData.PerkID == perkID)
            {
                return true;
            }
        }
        return false;
    }
}
