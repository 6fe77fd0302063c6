/*
 * A relic condition that reads the current mana from a battle resources asset and tests it against
 * a fixed value with the chosen comparison.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IsManaOnAmount", menuName = "Data/Relic/Condition/IsManaOnAmount")]
public class TG_SO_RC_IsManaOnAmount : TG_SO_RelicCondition
{
    [SerializeField] TG_SO_BattleResources m_BattleResources;
    [SerializeField] TG_ValueComparisonType m_ValueComparisonType;
    [SerializeField] float m_Value;

    public override bool IsConditionMeet()
    {
        float currentMana = m_BattleResources.GetCurrentMana();
        // Mana is always the left operand: with m_Value 50 and mana 50, EQUAL_LESS and EQUAL_MORE
        // pass while LESS_THAN and MORE_THAN fail.
        switch (m_ValueComparisonType)
        {
            case TG_ValueComparisonType.EQUAL:
                // Exact float equality, so a fractional mana value such as 49.9 does not equal 50.
                if (currentMana == m_Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case TG_ValueComparisonType.EQUAL_LESS:
                if (currentMana <= m_Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case TG_ValueComparisonType.EQUAL_MORE:
                if (currentMana >= m_Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case TG_ValueComparisonType.LESS_THAN:
                if (currentMana < m_Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case TG_ValueComparisonType.MORE_THAN:
                if (currentMana > m_Value)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            // Any comparison type not handled above makes the condition fail.
            default:
                return false;
        }
    }
}
