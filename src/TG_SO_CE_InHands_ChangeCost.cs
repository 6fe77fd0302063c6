/*
 * Changes the usage cost of every card of m_CardType currently in hand. For each card,
 * m_CalculationType picks an add or multiply modifier. m_InHandOnly picks which methods on
 * TG_BattleCard receive it: the SaveInHand_ family or the plain Save family. Only the USAGE_COST
 * stat is touched, and ProcessDescription writes the value, as a percentage for multipliers.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "InHands_ChangeCost", menuName = "Data/Card/Effect/InHands_ChangeCost", order = 4)]
public class TG_SO_CE_InHands_ChangeCost : TG_SO_CardEffect
{
    [SerializeField] private TG_CardType m_CardType;
    /// <summary>
    /// Chooses between the SaveInHand_ and the plain Save modifier methods for the cost change.
    /// </summary>
    [SerializeField] private bool m_InHandOnly;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;

    public override void Activate()
    {
        List<TG_BattleCard> cardList = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, m_CardType);
        for (int i = 0; i < cardList.Count; i++)
        {
            TG_BattleCard card = cardList[i];
            if (card != null)
            {
                // A calculation type outside these two cases leaves the card unchanged.
                switch (m_CalculationType)
                {
                    case TG_StatsModifierCalculationType.INCREASE:

                        
                        if(m_InHandOnly)
                        {
                            card.SaveInHand_IncreaseStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        else
                        {
                            card.SaveIncreaseStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        break;
                    case TG_StatsModifierCalculationType.MULTIPLY:

                        if (m_InHandOnly)
                        {
                            card.SaveInHand_MultiplyStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        else
                        {
                            card.SaveMultiplyStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        break;
                }
                
            }
        }
    }

    public override string ProcessDescription(string description)
    {
        string newDesc = description;
        // Do not forget to update the value
        float value = m_Value;
        if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            // A multiplier of 0.5 is shown as 50 in the text.
            value = value * 100;
        }
        return newDesc.Replace("[VALUE]", value.ToString());
    }
}
