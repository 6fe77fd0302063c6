/*
 * Draws squad cards from the draw pile with a stat modifier already attached. Activate runs
 * DrawAmount rounds. In each round, GetSquadCard picks one random squad card from the player
 * manager's draw pile, and the modifier chosen by m_CalculationType is saved on that card before
 * it is drawn, so it reaches the hand already modified. ProcessDescription fills the card text
 * placeholders from the same fields.
 */
using Sirenix.OdinInspector;

using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DrawSquad_ModifyStats", menuName = "Data/Card/Effect/DrawSquad_ModifyStats", order = 2)]
public class TG_SO_CE_DrawSquad_ModifyStats : TG_SO_CardEffect
{
    /// <summary>
    /// Number of pick-and-draw rounds; zero or a negative value draws nothing.
    /// </summary>
    [SerializeField] private int m_DrawAmount;
    [SerializeField] private TG_StatsType m_StatsType;
    [SerializeField] private TG_StatsModifierCalculationType m_CalculationType;
    [SerializeField] private float m_Value;

    public int DrawAmount { get => m_DrawAmount; set => m_DrawAmount = value; }

    public override void Activate()
    {
        // Each round picks on its own from the pile as it stands at that moment.
        for (int i = 0; i < DrawAmount; i++)
        {
            TG_BattleCard squadCard = GetSquadCard();
            if (squadCard != null)
            {
                // Save the stats
                if(m_CalculationType == TG_StatsModifierCalculationType.INCREASE)
                {
                    squadCard.SaveSquadIncreaseStatMod(m_Value, m_StatsType);
                }
                else if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
                {
                    squadCard.SaveSquadMultiplyStatMod(m_Value, m_StatsType);
                }

                // draw it
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DrawCard(squadCard, 1f);
            }
            else
            {
                Debug.Log("card effect : " + this.name + " [card's type not found!]");
            }
        }
    }

    /// <summary>
    /// Returns a random squad card from the draw pile, or null when the pile is empty or holds no
    /// squad. The test compares exact runtime types, so card data of a class derived from
    /// TG_SO_SquadData is not picked.
    /// </summary>
    protected TG_BattleCard GetSquadCard()
    {
        List<TG_BattleCard> drawpile = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DrawPile;
        if (drawpile.Count > 0)
        {
            List<TG_BattleCard> squadTypeList = new List<TG_BattleCard>();
            for (int i = 0; i < drawpile.Count; i++)
            {
                if (drawpile[i].CardData.GetType() == typeof(TG_SO_SquadData))
                {

                    squadTypeList.Add(drawpile[i]);
                }
            }
            if (squadTypeList.Count > 0)
            {
                // The integer overload of Range excludes its upper bound, so with three squads the
                // index is 0, 1 or 2.
                int randomIndex = UnityEngine.Random.Range(0, squadTypeList.Count);
                return squadTypeList[randomIndex];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    public override string ProcessDescription(string description)
    {
        string newDesc = description.Replace("[DRAW_AMOUNT]", DrawAmount.ToString());
        // Do not forget to update the value
        float value = m_Value;
        if (m_CalculationType == TG_StatsModifierCalculationType.MULTIPLY)
        {
            // A multiplier is shown as a percentage: 0.25 becomes 25 in the text.
            value = value * 100;
        }
        return newDesc.Replace("[VALUE]", value.ToString());
    }
}
