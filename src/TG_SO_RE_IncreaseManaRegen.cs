/*
 * Relic effect that raises mana gain on a resources asset when started and takes the same amount
 * back when ended.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IncreaseManaRegen", menuName = "Data/Relic/Effect/IncreaseManaRegen")]
public class TG_SO_RE_IncreaseManaRegen : TG_SO_RelicEffect
{
    [SerializeField] float m_Value;
    [SerializeField] TG_SO_BattleResources m_PlayerResources;
    [SerializeField] TG_StatsModifierCalculationType m_CalculationType;

    public override void OnStart()
    {
        // Both branches add to an accumulator; the MULTIPLY case also adds, so two such relics of
        // 0.1 each raise MultiplyManaGainMod by 0.2. Other calculation types do nothing.
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_PlayerResources.IncreaseManaGainMod += m_Value;
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_PlayerResources.MultiplyManaGainMod += m_Value;
        }
    }

    public override void OnUpdate()
    {

    }

    public override void OnEnd()
    {
        // Subtracts exactly what OnStart added, so OnStart and OnEnd must be called in pairs to
        // leave the modifiers where they were.
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_PlayerResources.IncreaseManaGainMod -= m_Value;
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_PlayerResources.MultiplyManaGainMod -= m_Value;
        }
    }
}
