/*
 * Holds the relics active for the player as controllers built from relic data, at most one per
 * relic ID. Adding and removing invoke m_OnRelicCountChange so listeners can react, and
 * UpdateActiveRelics forwards an update to each controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using System;

[CreateAssetMenu(fileName = "TG_SO_RelicPersistents", menuName = "Persistents/Relics", order = 0)]
public class TG_SO_RelicPersistents : ScriptableObject
{
    [SerializeField, ReadOnly] private List<TG_RelicController> m_ActiveRelics = new List<TG_RelicController>();

    public Action m_OnRelicCountChange;

    public List<TG_RelicController> ActiveRelics { get => m_ActiveRelics; private set => m_ActiveRelics = value; }

    [Button("Reset Data")]
    public void Reset()
    {
        // Replaces the list without invoking m_OnRelicCountChange.
        ActiveRelics = new List<TG_RelicController>();
    }

    public void UpdateActiveRelics()
    {
        for (int i = ActiveRelics.Count - 1; i >= 0; i--)
        {
            ActiveRelics[i].UpdateRelic();
        }
    }

    public void AddRelic(TG_SO_RelicData relicData)
    {
        // Duplicates are found by RelicID, not by asset reference, and the event fires only when a
        // relic is actually added.
        if (IsRelicAlreadyExist(relicData) == false)
        {
            TG_RelicController relic = new TG_RelicController(relicData);
            ActiveRelics.Add(relic);

            m_OnRelicCountChange?.Invoke();
        }
    }

    public void RemoveRelic(TG_SO_RelicData relicData)
    {
        // Backwards iteration keeps RemoveAt from skipping entries; every controller with the ID
        // is removed.
        for (int i = ActiveRelics.Count - 1; i >= 0; i--)
        {
            if(ActiveRelics[i].RelicData.RelicID == relicData.RelicID)
            {
                ActiveRelics.RemoveAt(i);
            }
        }

        // Invoked even when no relic matched.
        m_OnRelicCountChange?.Invoke();
    }

    private bool IsRelicAlreadyExist(TG_SO_RelicData relicData)
    {
        for (int i = ActiveRelics.Count - 1; i >= 0; i--)
        {
            if (ActiveRelics[i].RelicData.RelicID == relicData.RelicID)
            {
                return true;
            }
        }
        return false;
    }
}
