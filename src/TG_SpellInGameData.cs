/*
 * Pairs a spell's data asset with the uses it has left in the current game. The constructor sets
 * both values, and either can be replaced afterwards through its public setter.
 */
using UnityEngine;

[System.Serializable]
public class TG_SpellInGameData
{
    [SerializeField] TG_SO_SpellData m_SpellData;
    [SerializeField] int m_CurrentSpellUsageRemaining;

    public TG_SO_SpellData SpellData { get { return m_SpellData; } set { m_SpellData = value; } }
    public int CurrentSpellUsageRemaining { get { return m_CurrentSpellUsageRemaining; } set { m_CurrentSpellUsageRemaining = value; } }

    public TG_SpellInGameData(TG_SO_SpellData spellData, int spellAmount)
    {
        SpellData = spellData;
        CurrentSpellUsageRemaining = spellAmount;
    }
}
