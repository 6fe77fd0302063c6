/*
 * Displays a utility card from localized data. It fills the name, the description with a bold
 * discard-effect suffix, the icon sprite and the level frame. UpdateCardName and UpdateCardDesc
 * rebuild the name and description the same way once DisplayDataOnCard has stored the data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TG_UtilityCardUI : TG_BattleCardUI
{
    public override void DisplayDataOnCard(TG_BattleCard battleCard)
    {
        this.m_CardData = battleCard.CardData;

        var utilityCardData = (TG_SO_UtilityCardData)m_CardData;

        var cardName = TG_Localizer.GetUtilityName(utilityCardData.CardID);
        // Only a null localized name falls back to the asset's CardName.
        CardComponents.NameText.text = cardName != null ? cardName : utilityCardData.CardName;

        var cardDesc = TG_Localizer.GetUtilityDescription(utilityCardData.CardID);

        CardComponents.DescText.text = cardDesc;
        var cardEffect = "";

        if (utilityCardData.DiscardBehavior != null)
        {
            cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(utilityCardData.DiscardBehavior.LocalizationID) + "</b>";
        }

        // The ". " goes between the parts only when both exist. Description A with effect B gives
        // "A. <b>B</b>", and an effect alone gives "<b>B</b>".
        if (!string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(cardDesc))
        {
            CardComponents.DescText.text += ". ";
        }

        CardComponents.DescText.text += cardEffect;

        ((Image)CardComponents.CardIcon).sprite = utilityCardData.CardIcon;

        this.CardCavas.sortingOrder = DefaultSortingOrder;

        this.LayoutElement.ignoreLayout = false;

        this.gameObject.SetActive(true);

        CardComponents.MainPanel.SetActive(true);


        // Levels above 1 get the levelled-up frame, and levels 1 and below get the plain frame.
        if (utilityCardData.CardLevel > 1)
        {
            CardComponents.CardFrame.sprite = CardSprites.LeveledUpFrame;
        }
        else
        {
            CardComponents.CardFrame.sprite = CardSprites.NotLeveledUpFrame;
        }
    }

    public override void UpdateCardName()
    {
        // The check skips the update until DisplayDataOnCard has stored card data.
        if (m_CardData)
        {
            var utilityData = (TG_SO_UtilityCardData)m_CardData;
            var cardName = TG_Localizer.GetUtilityName(utilityData.CardID);
            CardComponents.NameText.text = cardName != null ? cardName : utilityData.CardName;
        }
    }

    public override void UpdateCardDesc()
    {
        if (m_CardData)
        {
            var utilityData = (TG_SO_UtilityCardData)m_CardData;

            var cardDesc = TG_Localizer.GetUtilityDescription(utilityData.CardID);
            // The text is reassigned from scratch first, so repeated calls don't pile up the
            // effect suffix.
            CardComponents.DescText.text = cardDesc;
            var cardEffect = "";

            if (utilityData.DiscardBehavior != null)
            {
                cardEffect = "<b>" + TG_Localizer.GetCardEffectTooltipName(utilityData.DiscardBehavior.LocalizationID) + "</b>";
            }

            if (!string.IsNullOrEmpty(cardEffect) && !string.IsNullOrEmpty(cardDesc))
            {
                CardComponents.DescText.text += ". ";
            }

            CardComponents.DescText.text += cardEffect;
        }
    }
}
