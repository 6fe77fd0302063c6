/*
 * Registers a next-card modifier on the USAGE_COUNT stat for cards of m_CardType and mirrors it
 * onto matching cards already in hand. Activate saves m_UsageCount on the player manager under the
 * chosen calculation type. It then reads back the type's accumulated TG_NextCard_StatsMod and
 * assigns the matching list to each in-hand card's Temp_ field. Saving comes before the read, so
 * the cards receive totals that include this activation.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NextCardPlayedMore", menuName = "Data/Card/Effect/NextCardPlayedMore", order = 5)]
public class TG_SO_CE_NextCardPlayedMore : TG_SO_CardEffect
{
    [SerializeField] private TG_CardType m_CardType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    /// <summary>
    /// Whole-number amount passed to the next-card save methods for either calculation type.
    /// </summary>
    [SerializeField] private int m_UsageCount;

    public override void Activate()
    {
        // save the modifier to the user
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.SaveNextCardIncreaseStatMod(m_UsageCount, TG_StatsType.USAGE_COUNT, m_CardType);
                break;
            case TG_StatsModifierCalculationType.MULTIPLY:
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.SaveNextCardMultiplyStatMod(m_UsageCount, TG_StatsType.USAGE_COUNT, m_CardType);
                break;
        }

        // Assigning the new stats to each card assuming in hand
        List<TG_BattleCard> cardList = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, m_CardType);
        TG_NextCard_StatsMod statsMod = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.GetNextCardStatsModListByCardType(m_CardType);
        for (int i = 0; i < cardList.Count; i++)
        {
            TG_BattleCard card = cardList[i];
            if (card != null)
            {
                // Only the list for the chosen calculation type is assigned; the other Temp_ list
                // is left as it was.
                switch (m_CalculationType)
                {
                    case TG_StatsModifierCalculationType.INCREASE:
                        card.Temp_IncreaseStatsMods = statsMod.IncreaseStatsMod;
                        break;
                    case TG_StatsModifierCalculationType.MULTIPLY:
                        card.Temp_MultiplyStatsMods = statsMod.MultiplyStatsMod;
                        break;
                }
                
            }
        }

        
    }

    public override string ProcessDescription(string description)
    {
        // The count is inserted as is, with no percentage scaling.
        string newDesc = description.Replace("[VALUE]", m_UsageCount.ToString());
        return newDesc;
    }
}
