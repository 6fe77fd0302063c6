/*
 * Draws a configured number of cards from the player's draw pile, each picked at random among
 * cards of the configured type. Activate calls GetRandomCard once per draw and hands each pick to
 * the player base manager singleton's DrawCard. The pile is filtered afresh for every pick, so a
 * card drawn earlier is excluded only if DrawCard takes it out of the pile. ProcessDescription
 * fills the [DRAW_AMOUNT] placeholder in a card's text.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "DrawCard", menuName = "Data/Card/Effect/DrawCard", order = 1)]
public class TG_SO_CE_DrawCard : TG_SO_CardEffect
{
    [SerializeField]
    private TG_CardType m_CardType;
    [SerializeField]
    private int m_DrawAmount;

    /// <summary>
    /// Protected so a subclass can reuse the configured type and amount in its own Activate.
    /// </summary>
    protected TG_CardType CardType { get => m_CardType; set => m_CardType = value; }
    protected int DrawAmount { get => m_DrawAmount; set => m_DrawAmount = value; }

    public override void Activate()
    {
        // A draw amount of 0 or less draws nothing; a failed pick is logged and the loop goes on,
        // so fewer cards than DrawAmount can end up drawn.
        for (int i = 0; i < DrawAmount; i++)
        {
            TG_BattleCard battleCard = GetRandomCard();
            if (battleCard != null)
            {
                MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DrawCard(battleCard, 1.0f);
            }
            else
            {
                Debug.Log("card effect : " + this.name + " [card's type not found!]");
            }

        }
        
    }

    /// <summary>
    /// Returns a random card of CardType from the draw pile, or null when the pile is empty or
    /// holds no card of that type.
    /// </summary>
    protected TG_BattleCard GetRandomCard()
    {
        List<TG_BattleCard> pile = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.DrawPile;
        if(pile.Count > 0)
        {
            int randomIndex = 0;
            switch (CardType)
            {
                case TG_CardType.SQUAD:

                    List<TG_BattleCard> squadList = new List<TG_BattleCard>();

                    for (int i = 0; i < pile.Count; i++)
                    {
                        // GetType compares exact runtime types, so card data of a subclass of
                        // TG_SO_SquadData does not count as a squad card here; the spell and
                        // utility filters below work the same way.
                        if(pile[i].CardData.GetType() == typeof(TG_SO_SquadData))
                        {
                            squadList.Add(pile[i]);
                        }
                    }
                    if (squadList.Count > 0)
                    {
                        // Random.Range with ints excludes the maximum, e.g. 3 squad cards give
                        // index 0, 1 or 2.
                        randomIndex = Random.Range(0, squadList.Count);
                        return squadList[randomIndex];
                    }
                    else
                    {
                        return null;
                    }

                case TG_CardType.SPELL:

                    List<TG_BattleCard> spellList = new List<TG_BattleCard>();

                    for (int i = 0; i < pile.Count; i++)
                    {
                        if (pile[i].CardData.GetType() == typeof(TG_SO_SpellData))
                        {
                            spellList.Add(pile[i]);
                        }
                    }
                    if (spellList.Count > 0)
                    {
                        randomIndex = Random.Range(0, spellList.Count);
                        return spellList[randomIndex];
                    }
                    else
                    {
                        return null;
                    }

                case TG_CardType.UTILITY:

                    List<TG_BattleCard> utilityList = new List<TG_BattleCard>();

                    for (int i = 0; i < pile.Count; i++)
                    {
                        if (pile[i].CardData.GetType() == typeof(TG_SO_UtilityCardData))
                        {
                            utilityList.Add(pile[i]);
                        }
                    }
                    if (utilityList.Count > 0)
                    {
                        randomIndex = Random.Range(0, utilityList.Count);
                        return utilityList[randomIndex];
                    }
                    else
                    {
                        return null;
                    }
                // ALL and any type not listed above pick from the whole pile with no filtering.
                case TG_CardType.ALL:
                default:
                    randomIndex = Random.Range(0, pile.Count);
                    return pile[randomIndex];
            }
        }
        
        return null;
    }

    public override string ProcessDescription(string description)
    {
        // For example, with DrawAmount 2 the text "Draw [DRAW_AMOUNT] cards" becomes "Draw 2
        // cards".
        return description.Replace("[DRAW_AMOUNT]", DrawAmount.ToString());
    }
}
