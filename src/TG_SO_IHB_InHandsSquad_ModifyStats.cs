/*
 * While this behavior's card is in hand, it shifts a chosen stat on every squad card in the
 * player's hand by a fixed value, then refreshes each squad's stat display. OnDraw applies the
 * value to the squads already in hand, OnNewCardDrawn applies it to a squad drawn later, and
 * OnDiscard passes the negated value to the same save methods. Squads are found through the player
 * manager singleton's InHand list, matching cards whose data is exactly TG_SO_SquadData.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "InHandsSquad_ModifyStats", menuName = "Data/Card/InHandBehavior/InHandsSquad_ModifyStats", order = 1)]
public class TG_SO_IHB_InHandsSquad_ModifyStats : TG_SO_InHandBehavior
{
    [SerializeField] private TG_StatsType m_StatsType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    /// <summary>
    /// Passed unchanged on draw and negated on discard; with MULTIPLY it is still passed as given,
    /// not inverted.
    /// </summary>
    [SerializeField] private float m_Value;

    public override void OnDiscard()
    {
        List<TG_BattleCard> squadsInHand = GetSquadCards();
        if (squadsInHand == null) return;
        
        for (int i = 0; i < squadsInHand.Count; i++)
        {
            TG_BattleCard squadCard = squadsInHand[i];
            
            if (squadCard != null)
            {
                // Only INCREASE and MULTIPLY change stats; any other calculation type still
                // refreshes the UI without a modifier.
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    squadCard.SaveSquadIncreaseStatMod(-m_Value, m_StatsType);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    squadCard.SaveSquadMultiplyStatMod(-m_Value, m_StatsType);
                }
            }

            (squadCard.CardUI as TG_SquadCardUI).UpdateStatsUI(squadCard);
        }
    }

    public override void OnDraw()
    {
        List<TG_BattleCard> squadsInHand = GetSquadCards();
        if (squadsInHand == null) return;

        for (int i = 0; i < squadsInHand.Count; i++)
        {
            TG_BattleCard squadCard = squadsInHand[i];

            if (squadCard != null)
            {
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    squadCard.SaveSquadIncreaseStatMod(m_Value, m_StatsType);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    squadCard.SaveSquadMultiplyStatMod(m_Value, m_StatsType);
                }                
            }
            
            (squadCard.CardUI as TG_SquadCardUI).UpdateStatsUI(squadCard);
        }
    }

    public override void OnNewCardDrawn(TG_BattleCard newCardDrawn)
    {
        // Exact type match, so squads of a derived data type are ignored, consistent with
        // GetSquadCards.
        if (newCardDrawn.CardData.GetType() == typeof(TG_SO_SquadData))
        {
            if (newCardDrawn != null)
            {
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    newCardDrawn.SaveSquadIncreaseStatMod(m_Value, m_StatsType);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    newCardDrawn.SaveSquadMultiplyStatMod(m_Value, m_StatsType);
                }
            }
            
            (newCardDrawn.CardUI as TG_SquadCardUI).UpdateStatsUI(newCardDrawn);
        }
    }

    /// <summary>
    /// Returns null for an empty hand, which the callers treat as nothing to do, and an empty list
    /// when the hand holds no squads.
    /// </summary>
    protected List<TG_BattleCard> GetSquadCards()
    {
        List<TG_BattleCard> cardsInHand = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand;
        if (cardsInHand.Count > 0)
        {
            List<TG_BattleCard> squadsInHand = new List<TG_BattleCard>();

            for (int i = 0; i < cardsInHand.Count; i++)
            {
                TG_BattleCard card = cardsInHand[i];
                // Null slots in the hand are skipped here.
                if (card != null && card.CardData.GetType() == typeof(TG_SO_SquadData))
                {
                    squadsInHand.Add(card);
                }
            }
            return squadsInHand;
        }
        return null;
    }
}
