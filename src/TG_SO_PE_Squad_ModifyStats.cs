/*
 * Perk effect that modifies a squad stat globally through a TG_SO_GlobalStatsMod asset, then
 * refreshes the displayed stats of squad cards in hand. OnStart saves m_Value as a unit modifier
 * of the chosen type, and OnEnd saves the negated value, so a start followed by an end records
 * opposite amounts. Both then walk the squad cards that TG_BattleCard.GetCardsByType returns for
 * the hand. They call UpdateStatsUI on each card that has a CardUI.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Squad_ModifyStats", menuName = "Data/Card/PerkData/Effects/Squad_ModifyStats", order = 1)]
public class TG_SO_PE_Squad_ModifyStats : TG_SO_PerkEffect
{
    [SerializeField] private TG_StatsType m_StatsType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;
    [SerializeField] private TG_SO_GlobalStatsMod m_GlobatStatsMod;

    public override void OnStart()
    {
        // Assign the mods
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            m_GlobatStatsMod.SaveUnitIncreaseStatMod(m_Value, m_StatsType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobatStatsMod.SaveUnitMultiplyStatMod(m_Value, m_StatsType);
        }

        // Updte the visual
        List<TG_BattleCard> squadList = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, TG_CardType.SQUAD);
        for (int i = 0; i < squadList.Count; i++)
        {
            TG_BattleCard squadCard = squadList[i];
            // Unity's object truth test: a missing or destroyed CardUI makes the card be skipped.
            if (squadCard.CardUI)
            {
                TG_SquadCardUI squadCardUI = (TG_SquadCardUI)squadCard.CardUI;
                squadCardUI.UpdateStatsUI(squadCard);
            }
        }
    }

    public override void OnUpdate()
    {
        
    }

    public override void OnEnd()
    {
        // Remove the mods
        if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
        {
            // Negated value: a 2 saved at start is offset by -2 here.
            m_GlobatStatsMod.SaveUnitIncreaseStatMod(-m_Value, m_StatsType);
        }
        else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            m_GlobatStatsMod.SaveUnitMultiplyStatMod(-m_Value, m_StatsType);
        }

        // Updte the visual
        List<TG_BattleCard> squadList = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, TG_CardType.SQUAD);
        for (int i = 0; i < squadList.Count; i++)
        {
            TG_BattleCard squadCard = squadList[i];
            if (squadCard.CardUI)
            {
                TG_SquadCardUI squadCardUI = (TG_SquadCardUI)squadCard.CardUI;
                squadCardUI.UpdateStatsUI(squadCard);
            }
        }
    }
}
