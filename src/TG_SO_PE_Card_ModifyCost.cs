/*
 * Perk effect that changes the usage cost of cards of m_CardType through a shared
 * TG_SO_GlobalStatsMod asset. OnStart saves m_Value under the chosen calculation type, and OnEnd
 * saves the negated value through the same method, so a start followed by an end records opposite
 * amounts. OnUpdate does nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Card_ModifyCost", menuName = "Data/Card/PerkData/Effects/Card_ModifyCost", order = 1)]
public class TG_SO_PE_Card_ModifyCost : TG_SO_PerkEffect
{
    [SerializeField] private TG_CardType m_CardType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;
    /// <summary>
    /// Asset holding the global card modifiers; it must be assigned before OnStart or OnEnd runs.
    /// </summary>
    [SerializeField] private TG_SO_GlobalStatsMod m_GlobatStatsMod;

    public override void OnStart()
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_GlobatStatsMod.SaveCardIncreaseStatMod(m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobatStatsMod.SaveCardMultiplyStatMod(m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
    }

    public override void OnUpdate()
    {
        
    }

    public override void OnEnd()
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_GlobatStatsMod.SaveCardIncreaseStatMod(-m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobatStatsMod.SaveCardMultiplyStatMod(-m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
    }
}
