/*
 * Registers a cost modifier for the next card of m_CardType and mirrors it onto matching cards
 * already in hand. Activate first saves the modifier on the player manager, keyed by card type. It
 * then reads back that type's accumulated TG_NextCard_StatsMod and assigns its increase or
 * multiply list to each matching in-hand card's Temp_ field. The save must come first so the value
 * read back includes this activation.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NextCardChangeCost", menuName = "Data/Card/Effect/NextCardChangeCost", order = 6)]
public class TG_SO_CE_NextCardChangeCost : TG_SO_CardEffect
{
    [SerializeField] private TG_CardType m_CardType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;

    public override void Activate()
    {
        // save the modifier to the user
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.SaveNextCardIncreaseStatMod(m_Value, TG_StatsType.USAGE_COST, m_CardType);
                break;
            case TG_StatsModifierCalculationType.MULTIPLY:
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.SaveNextCardMultiplyStatMod(m_Value, TG_StatsType.USAGE_COST, m_CardType);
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
                switch (m_CalculationType)
                {
                    case TG_StatsModifierCalculationType.INCREASE:
                        // Only the list for this effect's calculation type is assigned; the card's
                        // other Temp_ list keeps what it had.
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
        // The raw value is written with no percentage scaling, so a multiplier of 0.5 appears as
        // 0.5.
        string newDesc = description.Replace("[VALUE]", m_Value.ToString());
        return newDesc;
    }
}
