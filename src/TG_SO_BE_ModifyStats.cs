/*
 * Applies a fixed stat modifier to a unit when the buff starts and applies the negated value when
 * it ends, so the start and end calls are meant to come in pairs. The calculation type picks
 * whether the value goes to the unit's additive or multiplicative modifier store, and UpdateEffect
 * does nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ModifyStats", menuName = "Data/Buff/Effect/ModifyStats")]
public class TG_SO_BE_ModifyStats : TG_SO_BuffEffect
{
    [SerializeField]
    private TG_StatsType m_StatsType;
    [SerializeField]
    private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField]
    private float m_Value;

    public override void StartEffect(TG_Unit unit)
    {
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                unit.SaveIncreaseStatMod(m_Value, m_StatsType);
                break;
            case TG_StatsModifierCalculationType.MULTIPLY:
                unit.SaveMultiplyStatMod(m_Value, m_StatsType);
                break;
        }
    }

    public override void UpdateEffect(TG_Unit unit)
    {
        
    }

    public override void EndEffect(TG_Unit unit)
    {
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                // The multiply case below also passes -m_Value rather than a reciprocal, e.g. 0.2
                // at start and -0.2 at end.
                unit.SaveIncreaseStatMod(-m_Value, m_StatsType);
                break;
            case TG_StatsModifierCalculationType.MULTIPLY:
                unit.SaveMultiplyStatMod(-m_Value, m_StatsType);
                break;
        }
    }
}
