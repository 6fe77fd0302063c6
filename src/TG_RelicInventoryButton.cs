/*
 * Shows one relic as a shop or inventory card and forwards its UI events to callbacks set by the
 * owning screen. Init only stores the relic and misc data, so the owner must then call
 * UpdateButtonWithAssignedData to fill the icon, price and name. Hover callbacks fire only while
 * the card's button is interactable, so a card marked sold out raises no tooltip events.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class TG_RelicInventoryButton : TG_ItemInventoryButton
{
    [SerializeField, ReadOnly]
    private TG_SO_RelicData m_AssignedRelicData;

    public TG_SO_RelicData AssignedRelicData
    {
        get => m_AssignedRelicData;
        set => m_AssignedRelicData = value;
    }

    //===================================== Events Action

    #region Events Action

    public System.Action<int, TG_SO_RelicData> _mouseClickAction;
    public System.Action<int, TG_SO_RelicData> _mouseEnterAction;
    public System.Action _mouseExitAction;
    public System.Action<int, TG_SO_RelicData> _buyButtonClickAction;
    public System.Action<TG_RelicInventoryButton, TG_SO_RelicData> _equipButtonClickAction;
    public System.Action<TG_RelicInventoryButton, TG_SO_RelicData> _discardButtonClickAction;

    #endregion

    protected override void OnEnable()
    {
        base.OnEnable();

        // A Unity object converts to false when unassigned or destroyed, so a pooled button
        // enabled before Init skips the name refresh, which would otherwise dereference a missing
        // relic.
        if (AssignedRelicData)
        {
            UpdateButtonNameAndDesc();
        }
    }

    public void Init(TG_SO_RelicData relicData, TG_InventoryMiscData invMiscData)
    {
        AssignedRelicData = relicData;
        AssignedMiscData = invMiscData;
    }

    public override void OnClickBuy()
    {
        if (_buyButtonClickAction != null)
        {
            _buyButtonClickAction(itemButtonIndex, AssignedRelicData);
        }
    }

    public override void OnClickCard()
    {
        if (_mouseClickAction != null)
        {
            _mouseClickAction(itemButtonIndex, AssignedRelicData);
        }
    }

    public override void OnClickDiscard()
    {
        if (_discardButtonClickAction != null)
        {
            // The button itself is passed rather than an index, so the handler can act on this
            // exact instance.
            _discardButtonClickAction(this, AssignedRelicData);
        }
    }

    public override void OnEnter()
    {

        if (ItemInventoryUI.cardButton.interactable == true)
        {
            if (_mouseEnterAction != null)
            {
                _mouseEnterAction(itemButtonIndex, AssignedRelicData);
            }
        }

    }

    public override void OnExit()
    {
        if (ItemInventoryUI.cardButton.interactable == true)
        {
            if (_mouseExitAction != null)
            {
                _mouseExitAction();
            }
        }
    }

    /// <summary>
    /// Requires assigned relic data; CardIcon is cast to a UI Image, so that component must be one.
    /// </summary>
    public override void UpdateButtonWithAssignedData()
    {
        ((UnityEngine.UI.Image)CardComponents.CardIcon).sprite = m_AssignedRelicData.RelicIcon;
        ItemInventoryUI.buyPriceText.text = m_AssignedRelicData.RelicShopCost.ToString();
        // The GameObject is renamed to the localized relic name, so it shows under that name in
        // the hierarchy.
        gameObject.name = TG_Localizer.GetRelicName(m_AssignedRelicData.RelicID, "");

        UpdateButtonNameAndDesc();
    }

    public override void UpdateButtonNameAndDesc()
    {
        string relicName = TG_Localizer.GetRelicName(m_AssignedRelicData.RelicID, "");

        CardComponents.NameText.text = relicName;
    }
}
