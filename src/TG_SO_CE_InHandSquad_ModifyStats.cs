/*
 * Applies one stat modifier to every squad card currently in hand and refreshes each card's stats
 * display. Activate gets the squads from the player manager's hand through
 * TG_BattleCard.GetCardsByType. It saves an INCREASE or MULTIPLY modifier on each one, then calls
 * its TG_SquadCardUI so the new values show. ProcessDescription fills only the value placeholder.
 */
using Sirenix.OdinInspector;

using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "InHandSquad_ModifyStats", menuName = "Data/Card/Effect/InHandSquad_ModifyStats", order = 5)]
public class TG_SO_CE_InHandSquad_ModifyStats : TG_SO_CardEffect
{
    [SerializeField] private TG_StatsType m_StatsType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;

    public override void Activate()
    {
        // Get all the squads in the hand
        List<TG_BattleCard> squadList = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, TG_CardType.SQUAD);
        for (int i = 0; i < squadList.Count; i++)
        {
            TG_BattleCard squadCard = squadList[i];
            if (squadCard != null)
            {
                // Save the stats
                if (m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    squadCard.SaveSquadIncreaseStatMod(m_Value, m_StatsType);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    squadCard.SaveSquadMultiplyStatMod(m_Value, m_StatsType);
                }
            }

            // Update the UI
            TG_SquadCardUI squadCardUI = (TG_SquadCardUI)squadCard.CardUI;
            squadCardUI.UpdateStatsUI(squadCard);
        }
    }

    public override string ProcessDescription(string description)
    {
        string newDesc = description;
        // Do not forget to update the value
        float value = m_Value;
        if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            // A multiplier is shown as a percentage: 0.5 becomes 50.
            value = value * 100;
        }
        return newDesc.Replace("[VALUE]", value.ToString());
    }
}
