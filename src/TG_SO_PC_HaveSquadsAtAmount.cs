/*
 * Perk condition that compares the number of squad cards in hand with m_SquadAmount, using the
 * operator chosen in m_ValueComparisonType. Squads are counted from the player manager's hand
 * through TG_BattleCard.GetCardsByType.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "HaveSquadsAtAmount", menuName = "Data/Card/PerkData/Requirements/HaveSquadsAtAmount", order = 1)]
public class TG_SO_PC_HaveSquadsAtAmount : TG_SO_PerkCondition
{
    [SerializeField] private TG_ValueComparisonType m_ValueComparisonType;
    [SerializeField] private int m_SquadAmount;

    public override bool IsConditionMeet()
    {
        List<TG_BattleCard> squadListInHand = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, TG_CardType.SQUAD);
        int squadInHandCount = squadListInHand.Count;

        // Example: with 3 squads and an amount of 2, MORE_THAN and EQUAL_MORE pass, while EQUAL,
        // EQUAL_LESS and LESS_THAN break out to the final false.
        switch (m_ValueComparisonType)
        {
            case TG_ValueComparisonType.EQUAL:
                if (squadInHandCount == m_SquadAmount)
                {
                    return true;
                }
                break;
            case TG_ValueComparisonType.EQUAL_LESS:
                if (squadInHandCount <= m_SquadAmount)
                {
                    return true;
                }
                break;
            case TG_ValueComparisonType.EQUAL_MORE:
                if (squadInHandCount >= m_SquadAmount)
                {
                    return true;
                }
                break;
            case TG_ValueComparisonType.LESS_THAN:
                if (squadInHandCount < m_SquadAmount)
                {
                    return true;
                }
                break;
            case TG_ValueComparisonType.MORE_THAN:
                if (squadInHandCount > m_SquadAmount)
                {
                    return true;
                }
                break;
            // Any comparison type not listed here fails.
            default:
                return false;
        }
        return false;
    }
}
