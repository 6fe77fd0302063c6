/*
 * Draws cards like its base class but changes each picked card's usage cost before drawing it,
 * reusing the inherited random pick and draw amount. The calculation type selects an additive or
 * multiplicative cost modifier, and the in-hand flag switches to the card's in-hand modifier
 * methods instead of the regular ones.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DrawCard_ChangeCost", menuName = "Data/Card/Effect/DrawCard_ChangeCost", order = 3)]
public class TG_SO_CE_DrawCard_ChangeCost : TG_SO_CE_DrawCard
{
    [SerializeField]
    private bool m_InHandOnly;
    [SerializeField]
    private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField]
    private float m_Value;

    public override void Activate()
    {
        for (int i = 0; i < DrawAmount; i++)
        {
            TG_BattleCard battleCard = GetRandomCard();
            if (battleCard != null)
            {

                // The cost modifier is saved before DrawCard is called, so the card is drawn with
                // its cost already changed; a calculation type outside these two cases leaves the
                // cost as it is but still draws the card.
                switch (m_CalculationType)
                {
                    case TG_StatsModifierCalculationType.INCREASE:
                        if (m_InHandOnly)
                        {
                            battleCard.SaveInHand_IncreaseStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        else
                        {
                            battleCard.SaveIncreaseStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        break;
                    case TG_StatsModifierCalculationType.MULTIPLY:
                        if (m_InHandOnly)
                        {
                            battleCard.SaveInHand_MultiplyStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        else
                        {
                            battleCard.SaveMultiplyStatMod(m_Value, TG_StatsType.USAGE_COST);
                        }
                        break;
                }

                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DrawCard(battleCard, 1.0f);
            }
            else
            {
                Debug.Log("card effect : " + this.name + " [card's type not found!]");
            }

        }

    }

    public override string ProcessDescription(string description)
    {
        // Fills both placeholders, e.g. a draw amount of 1 and a value of 0.5 put 1 and 0.5 in
        // place of [DRAW_AMOUNT] and [VALUE]; the float is formatted with the current culture's
        // number format.
        return description.Replace("[DRAW_AMOUNT]", DrawAmount.ToString()).Replace("[VALUE]", m_Value.ToString());
    }
}
