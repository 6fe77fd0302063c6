/*
 * Relic effect that records a global unit stat modifier for one stat type when started and records
 * its negation when ended.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UnitStatsModif", menuName = "Data/Relic/Effect/UnitStatsModif")]
public class TG_SO_RE_UnitStatsModif : TG_SO_RelicEffect
{
    [SerializeField] TG_StatsType m_StatsType;
    [SerializeField] TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] float m_Value;
    [SerializeField] TG_SO_GlobalStatsMod m_GlobalStatsMod;

    public override void OnStart()
    {
        // The calculation type picks the increase or multiply record; any other type records
        // nothing.
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_GlobalStatsMod.SaveUnitIncreaseStatMod(m_Value, m_StatsType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobalStatsMod.SaveUnitMultiplyStatMod(m_Value, m_StatsType);
        }
    }

    public override void OnUpdate()
    {

    }

    public override void OnEnd()
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            // Passes the negated value to the same methods, which undoes OnStart only if those
            // methods add values together; e.g. 0.2 followed by -0.2.
            m_GlobalStatsMod.SaveUnitIncreaseStatMod(-m_Value, m_StatsType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobalStatsMod.SaveUnitMultiplyStatMod(-m_Value, m_StatsType);
        }
    }

}
