using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// The player's mana in a battle. Mana is gained from generator buildings through AddMana and
/// spent by passing a negative amount. Gains are changed by the modifiers the same way stats are:
/// (amount + IncreaseManaGainMod) * (1 + MultiplyManaGainMod), never below zero. Mana stays
/// between 0 and the maximum.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_BattleResources", menuName = "TG_ScriptableObject/BattleResources")]
public class TG_SO_BattleResources : ScriptableObject
{
    [Header("Mana")]
    [SerializeField] private float m_StartingMana = 3;
    [SerializeField] private float m_MaxMana = 10;

    [Header("Runtime")]
    [SerializeField][ReadOnly] private float m_CurrentMana;
    // Relics, perks and in-hand cards add to these and take the same amount back when they end.
    [SerializeField][ReadOnly] private float m_IncreaseManaGainMod;
    [SerializeField][ReadOnly] private float m_MultiplyManaGainMod;

    public float IncreaseManaGainMod { get => m_IncreaseManaGainMod; set => m_IncreaseManaGainMod = value; }
    public float MultiplyManaGainMod { get => m_MultiplyManaGainMod; set => m_MultiplyManaGainMod = value; }

    /// <summary>
    /// Called when a battle scene wakes, before relics and perks start: the asset is shared, so
    /// mana and modifiers left from an earlier battle are cleared.
    /// </summary>
    public void Init()
    {
        m_CurrentMana = Mathf.Clamp(m_StartingMana, 0, m_MaxMana);
        m_IncreaseManaGainMod = 0;
        m_MultiplyManaGainMod = 0;
    }

    public void AddMana(float amount)
    {
        if (amount > 0)
        {
            amount = (amount + m_IncreaseManaGainMod) * (1 + m_MultiplyManaGainMod);
            amount = Mathf.Max(0, amount);
        }
        m_CurrentMana = Mathf.Clamp(m_CurrentMana + amount, 0, m_MaxMana);
    }

    public float GetCurrentMana()
    {
        return m_CurrentMana;
    }

    public float GetMaxMana()
    {
        return m_MaxMana;
    }
}
