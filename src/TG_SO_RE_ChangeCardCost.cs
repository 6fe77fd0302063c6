/*
 * Relic effect that changes the usage cost of one card type through the global stats modifier.
 * OnStart saves m_Value as either an increase or a multiply modifier, depending on the calculation
 * type, and OnUpdate does nothing. OnEnd saves the negated value through the same call.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="ChangeCardCost", menuName = "Data/Relic/Effect/ChangeCardCost")]
public class TG_SO_RE_ChangeCardCost : TG_SO_RelicEffect
{
    [SerializeField]
    TG_CardType m_CardType;

    [SerializeField]
    TG_StatsModifierCalculationType m_CalculationType;

    [SerializeField]
    float m_Value;

    [SerializeField]
    TG_SO_GlobalStatsMod m_GlobatStatsMod;

    public override void OnStart()
    {
        if(m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_GlobatStatsMod.SaveCardIncreaseStatMod(m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
        else if(m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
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
            // Ending passes the negated value, for example -2 after a start of 2, so the start and
            // end calls carry opposite amounts for the same stat and card type.
            m_GlobatStatsMod.SaveCardIncreaseStatMod(-m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobatStatsMod.SaveCardMultiplyStatMod(-m_Value, TG_StatsType.USAGE_COST, m_CardType);
        }
    }
}
