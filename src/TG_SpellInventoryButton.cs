using Sirenix.OdinInspector;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory card for a spell card. It fills the shared card visuals from the assigned data and
/// forwards pointer and button events through the public actions, which stay null until a caller
/// sets them.
/// </summary>
public class TG_SpellInventoryButton : TG_ItemInventoryButton
{
    [SerializeField, ReadOnly]
    private TG_SO_SpellData m_AssignedSpellData;

    public TG_SO_SpellData AssignedSpellData { get { return m_AssignedSpellData; } set => m_AssignedSpellData = value; }

    public Action<int, TG_SO_SpellData> _mouseClickAction;

    public Action<int, TG_SO_SpellData> _mouseEnterAction;
    public Action _mouseExitAction;

    public Action<int, TG_SO_SpellData> _buyButtonClickAction;

    public Action<TG_SpellInventoryButton, TG_SO_SpellData> _discardButtonClickAction;


    protected override void OnEnable()
    {
        base.OnEnable();

        // Skipped until Init has given the button data.
        if (AssignedSpellData)
        {
            UpdateButtonNameAndDesc();
        }
    }

    public void Init(TG_SO_SpellData spellData, TG_InventoryMiscData inventoryMiscData = null)
    {
        AssignedSpellData = spellData;
        AssignedMiscData = inventoryMiscData;
    }

    /// <summary>
    /// Init must come first, because this reads m_AssignedSpellData without a null check.
    /// </summary>
    public override void UpdateButtonWithAssignedData()
    {
        ((Image)CardComponents.CardIcon).sprite = m_AssignedSpellData.CardIcon;
        UpdateButtonNameAndDesc();

        CardComponents.CostText.text = m_AssignedSpellData.UsageCost.ToString();
        ItemInventoryUI.buyPriceText.text = m_AssignedSpellData.ShopCost.ToString();

        UpdateRarityIconImage(m_AssignedSpellData.CardTier);

        ToggleLevelupFrame(m_AssignedSpellData.CardLevel > 1);
    }

    public override void UpdateButtonNameAndDesc()
    {
        CardComponents.NameText.text = TG_Localizer.GetSpellName(m_AssignedSpellData.CardID);

        string description = TG_Localizer.GetSpellDescription(m_AssignedSpellData.CardID);
        CardComponents.DescText.text = description;

        // Description, then ". " only when both parts are non-empty, then the bold discard effect.
        string discardBehaviour = "";
        if (m_AssignedSpellData.DiscardBehavior != null)
        {
            discardBehaviour = "<b>" + TG_Localizer.GetCardEffectTooltipName(m_AssignedSpellData.DiscardBehavior.LocalizationID) + "</b>";
        }

        if (!string.IsNullOrEmpty(discardBehaviour) && !string.IsNullOrEmpty(description))
            CardComponents.DescText.text += ". ";

        CardComponents.DescText.text += discardBehaviour;

        gameObject.name = CardComponents.NameText.text;
    }

    public override void OnEnter()
    {
        // Hover events are held back while the card button is not interactable.
        if (ItemInventoryUI.cardButton.interactable)
        {
            if (_mouseEnterAction != null)
                _mouseEnterAction(itemButtonIndex, m_AssignedSpellData);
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
            _mouseClickAction(itemButtonIndex, m_AssignedSpellData);
    }

    public override void OnClickBuy()
    {
        if (_buyButtonClickAction != null)
            _buyButtonClickAction(itemButtonIndex, m_AssignedSpellData);
    }

    public override void OnClickDiscard()
    {
        if (_discardButtonClickAction != null)
            _discardButtonClickAction(this, m_AssignedSpellData);
    }
}
