/*
 * In-hand behaviour that shifts the usage cost of the whole hand. OnDraw saves m_ModValue on every
 * non-null card in hand, and OnNewCardDrawn gives the same modifier to each card that arrives
 * later. OnDiscard saves the negated value on every card then in hand, recording the opposite
 * change. All changes go through the SaveInHand_ modifier methods.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "InHands_ChangeCost", menuName = "Data/Card/InHandBehavior/InHands_ChangeCost", order = 1)]
public class TG_SO_IHB_InHands_ChangeCost : TG_SO_InHandBehavior
{
    /// <summary>
    /// Defaults to 1; the same magnitude is used when applying and, negated, when removing.
    /// </summary>
    [SerializeField] private float m_ModValue = 1;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;

    public override void OnDiscard()
    {
        List<TG_BattleCard> inHandCards = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand;
        for (int i = 0; i < inHandCards.Count; i++)
        {
            if (inHandCards[i] != null)
            {
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    inHandCards[i].SaveInHand_IncreaseStatMod(-m_ModValue, TG_StatsType.USAGE_COST);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    // With MULTIPLY the value is negated as well, so 0.5 saved on draw is matched
                    // by -0.5 here.
                    inHandCards[i].SaveInHand_MultiplyStatMod(-m_ModValue, TG_StatsType.USAGE_COST);
                }
                
            }
        }
    }

    public override void OnDraw()
    {
        
        
        List<TG_BattleCard> inHandCards = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand;
        for (int i = 0; i < inHandCards.Count; i++)
        {
            if (inHandCards[i] != null)
            {
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    inHandCards[i].SaveInHand_IncreaseStatMod(m_ModValue, TG_StatsType.USAGE_COST);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    inHandCards[i].SaveInHand_MultiplyStatMod(m_ModValue, TG_StatsType.USAGE_COST);
                }
            }
        }
    }

    /// <summary>
    /// Gives a card drawn later the same modifier; newCardDrawn must not be null, since it is
    /// dereferenced directly.
    /// </summary>
    public override void OnNewCardDrawn(TG_BattleCard newCardDrawn)
    {
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            newCardDrawn.SaveInHand_IncreaseStatMod(m_ModValue, TG_StatsType.USAGE_COST);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            newCardDrawn.SaveInHand_MultiplyStatMod(m_ModValue, TG_StatsType.USAGE_COST);
        }
    }
}
