/*
 * While its card is in hand, this behavior adds m_ModValue to one of the mana gain modifiers on a
 * shared resources asset and subtracts the same value on discard, choosing the additive or
 * multiplicative modifier by m_CalculationType.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ModifyManaGain", menuName = "Data/Card/InHandBehavior/ModifyManaGain", order = 1)]
public class TG_SO_IHB_ModifyManaGain : TG_SO_InHandBehavior
{
    [SerializeField] private TG_SO_BattleResources m_PlayerResources;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    /// <summary>
    /// The default of -0.5 lowers the chosen modifier by 0.5 while the card is held.
    /// </summary>
    [SerializeField] private float m_ModValue = - .5f;
    public override void OnDiscard()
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

    public override void OnDraw()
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
    /// <summary>
    /// Nothing is needed per card, because the modifier sits on the resources asset, not on
    /// individual cards.
    /// </summary>
    public override void OnNewCardDrawn(TG_BattleCard newCardDrawn)
    {
    }
}
