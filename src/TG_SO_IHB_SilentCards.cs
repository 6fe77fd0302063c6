/*
 * Silences cards of one chosen type while this behavior's card is in hand: OnDraw silences
 * matching cards already in hand, OnNewCardDrawn silences a matching card drawn later, and
 * OnDiscard clears silence on every matching card in hand.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SilentCards", menuName = "Data/Card/InHandBehavior/SilentCards", order = 1)]
public class TG_SO_IHB_SilentCards : TG_SO_InHandBehavior
{
    [SerializeField] private TG_CardType m_CardTypeToSilent;

    public override void OnDiscard()
    {
        // Matching cards are selected by TG_BattleCard.GetCardsByType from the player manager's
        // InHand list.
        var squadsInHand = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, m_CardTypeToSilent);
        for (int i = 0; i < squadsInHand.Count; i++)
        {
            squadsInHand[i].SetCardSilence(false);
        }
    }

    public override void OnDraw()
    {
        var squadsInHand = TG_BattleCard.GetCardsByType(MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand, m_CardTypeToSilent);
        for (int i = 0; i < squadsInHand.Count; i++)
        {
            squadsInHand[i].SetCardSilence(true);
        }
    }

    public override void OnNewCardDrawn(TG_BattleCard newCardDrawn)
    {
        // Types are matched by exact data class, so a derived data class counts only under ALL;
        // ALL and any unlisted enum value silence the card whatever its type.
        switch (m_CardTypeToSilent)
        {
            case TG_CardType.SQUAD:
                if(newCardDrawn.CardData.GetType() == typeof(TG_SO_SquadData))
                {
                    newCardDrawn.SetCardSilence(true);
                }
                break;
            case TG_CardType.SPELL:
                if (newCardDrawn.CardData.GetType() == typeof(TG_SO_SpellData))
                {
                    newCardDrawn.SetCardSilence(true);
                }
                break;
            case TG_CardType.UTILITY:
                if (newCardDrawn.CardData.GetType() == typeof(TG_SO_UtilityCardData))
                {
                    newCardDrawn.SetCardSilence(true);
                }
                break;
            case TG_CardType.ALL:
            default:
                newCardDrawn.SetCardSilence(true);
                break;
        }
    }
}
