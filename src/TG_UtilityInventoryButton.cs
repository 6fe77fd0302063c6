/*
 * Inventory button for a utility card. It holds the assigned card data, fills the shared card
 * visuals from it and forwards pointer and click events to optional delegates. Init only stores
 * data, so UpdateButtonWithAssignedData must be called afterwards to refresh the icon, texts,
 * rarity and level frame. OnEnable refreshes only the name and description, and only when data is
 * assigned.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TG_UtilityInventoryButton : TG_ItemInventoryButton
{
    /// <summary>
    /// Odin's ReadOnly makes this visible but not editable in the inspector. It is set through Init
    /// or the property.
    /// </summary>
    [SerializeField, ReadOnly]
    private TG_SO_UtilityCardData m_AssignedUtilityData;

    public TG_SO_UtilityCardData AssignedUtilityData { get { return m_AssignedUtilityData; } set => m_AssignedUtilityData = value; }



    /// <summary>
    /// Each delegate may be null and is checked before it is invoked. Most receive the inherited
    /// itemButtonIndex together with the card.
    /// </summary>
    public Action<int, TG_SO_UtilityCardData> _mouseClickAction;

    public Action<int, TG_SO_UtilityCardData> _mouseEnterAction;
    public Action _mouseExitAction;

    public Action<int, TG_SO_UtilityCardData> _buyButtonClickAction;

    public Action<TG_UtilityInventoryButton, TG_SO_UtilityCardData> _discardButtonClickAction;


    protected override void OnEnable()
    {
        base.OnEnable();

        // The Unity object truth test is false for both a null and a destroyed asset, so the
        // refresh is skipped in either case.
        if (AssignedUtilityData)
        {
            UpdateButtonNameAndDesc();
        }

    }

    public void Init(TG_SO_UtilityCardData utilityData, TG_InventoryMiscData inventoryMiscData)
    {
        AssignedUtilityData = utilityData;
        AssignedMiscData = inventoryMiscData;
    }


    /// <summary>
    /// Requires assigned data; if none is assigned, the first line throws. The level-up frame shows
    /// for CardLevel 2 or higher and stays hidden for level 1.
    /// </summary>
    public override void UpdateButtonWithAssignedData()
    {
        ((Image)CardComponents.CardIcon).sprite = m_AssignedUtilityData.CardIcon;
        UpdateButtonNameAndDesc();

        CardComponents.CostText.text = m_AssignedUtilityData.UsageCost.ToString();
        ItemInventoryUI.buyPriceText.text = m_AssignedUtilityData.ShopCost.ToString();

        UpdateRarityIconImage(m_AssignedUtilityData.CardTier);

        ToggleLevelupFrame(m_AssignedUtilityData.CardLevel > 1);
    }

    public override void UpdateButtonNameAndDesc()
    {
        CardComponents.NameText.text = TG_Localizer.GetUtilityName(m_AssignedUtilityData.CardID);

        string description = TG_Localizer.GetUtilityDescription(m_AssignedUtilityData.CardID);
        CardComponents.DescText.text = description;

        // Example: the description "Heals" with a discard effect gives "Heals. <b>Name</b>". An
        // empty description gives just "<b>Name</b>" with no separator. With no effect, the text
        // is the description alone.
        string discardBehaviour = "";
        if (m_AssignedUtilityData.DiscardBehavior != null)
        {
            discardBehaviour = "<b>" + TG_Localizer.GetCardEffectTooltipName(m_AssignedUtilityData.DiscardBehavior.LocalizationID) + "</b>";
        }

        //Add "." after behaviour and if there actually is a description text
        if (discardBehaviour != "" && discardBehaviour != null && description != "" && description != null)
            CardComponents.DescText.text += ". ";

        CardComponents.DescText.text += discardBehaviour;

        // The GameObject is renamed to the localized card name, so the scene hierarchy shows that
        // name.
        gameObject.name = CardComponents.NameText.text;
    }

    /// <summary>
    /// Enter and exit are forwarded only while the card button is interactable, but clicks are
    /// forwarded in any state.
    /// </summary>
    public override void OnEnter()
    {
        if (ItemInventoryUI.cardButton.interactable)
        {
            if (_mouseEnterAction != null)
                _mouseEnterAction(itemButtonIndex, m_AssignedUtilityData);
        }
    }

    public override void OnExit()
    {
        if (ItemInventoryUI.cardButton.interactable)
        {
            if (_mouseExitAction != null)
                _mouseExitAction();
        }
    }

    public override void OnClickCard()
    {
        if (_mouseClickAction != null)
            _mouseClickAction(itemButtonIndex, m_AssignedUtilityData);
    }

    public override void OnClickBuy()
    {
        if (_buyButtonClickAction != null)
            _buyButtonClickAction(itemButtonIndex, m_AssignedUtilityData);
    }

    /// <summary>
    /// Discard passes the button itself instead of its index, so the receiver can act on that exact
    /// button.
    /// </summary>
    public override void OnClickDiscard()
    {
        if (_discardButtonClickAction != null)
            _discardButtonClickAction(this, m_AssignedUtilityData);
    }


}
