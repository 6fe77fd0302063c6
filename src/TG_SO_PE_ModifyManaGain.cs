/*
 * Perk effect that shifts the mana gain modifiers stored on a TG_SO_BattleResources asset. OnStart
 * adds m_ModValue to the increase or multiply modifier and OnEnd subtracts it. Each start must be
 * paired with one end for the stored modifier to return to its earlier value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ModifyManaGain", menuName = "Data/Card/PerkData/Effects/ModifyManaGain", order = 1)]
public class TG_SO_PE_ModifyManaGain : TG_SO_PerkEffect
{
    [SerializeField] private TG_SO_BattleResources m_PlayerResources;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    /// <summary>
    /// Defaults to -0.5; with MULTIPLY, a modifier at 1 reads 0.5 after OnStart and 1 again after
    /// OnEnd.
    /// </summary>
    [SerializeField] private float m_ModValue = -0.5f;

    public override void OnStart()
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_PlayerResources.IncreaseManaGainMod += m_ModValue;
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_PlayerResources.MultiplyManaGainMod += m_ModValue;
        }
    }

    public override void OnUpdate()
    {
        
    }

    public override void OnEnd()
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_PlayerResources.IncreaseManaGainMod -= m_ModValue;
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_PlayerResources.MultiplyManaGainMod -= m_ModValue;
        }
    }
}
