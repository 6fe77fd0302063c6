/*
 * Base class for inventory card buttons: it holds the card's UI parts and sprite set, while
 * derived classes decide how data is drawn and how hover, card click, buy and discard respond.
 * Start connects pointer enter and exit events and the linked general UI's card, buy and discard
 * buttons to those abstract handlers. While enabled, the button is subscribed to the settings'
 * language-change callback so its name and description get redrawn. Shared helpers swap rarity and
 * frame sprites, show sold-out or max-upgrade overlays and toggle the draft and info buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;
using UnityEngine.EventSystems;

public abstract class TG_ItemInventoryButton : MonoBehaviour
{
    [HideInInspector] public int itemButtonIndex;
    [SerializeField, ReadOnly]
    private TG_InventoryMiscData m_AssignedMiscData;
    protected TG_InventoryMiscData AssignedMiscData { get => m_AssignedMiscData; set => m_AssignedMiscData = value; }

    [SerializeField] private TG_ItemInventoryGeneralUI m_ItemInventoryUI;
    public TG_ItemInventoryGeneralUI ItemInventoryUI { get => m_ItemInventoryUI; set => m_ItemInventoryUI = value; }

    [SerializeField] protected EventTrigger eventTrigger;

    [Header("Card Components")]
    [SerializeField]private TG_CardComponents m_CardComponents;
    public TG_CardComponents CardComponents
    {
        get => m_CardComponents;
        protected set => m_CardComponents = value;
    }

    [Header("Card Sprites")]
    [SerializeField] private TG_SO_CardUISettings m_CardSprites;
    public TG_SO_CardUISettings CardSprites { get => m_CardSprites; protected set => m_CardSprites = value; }

    [Header("Setting")]
    [SerializeField] private TG_SO_Settings m_Settings;

    /// <summary>
    /// Start runs once per component, so these triggers and click listeners are added a single time
    /// even if the object is disabled and re-enabled. The entries are appended to any triggers
    /// already configured on eventTrigger.
    /// </summary>
    private void Start()
    {
        var pointerEnter = new EventTrigger.Entry();
        pointerEnter.eventID = EventTriggerType.PointerEnter;
        pointerEnter.callback.AddListener((eventData) => { OnEnter(); });
        eventTrigger.triggers.Add(pointerEnter);
        var pointerExit = new EventTrigger.Entry();
        pointerExit.eventID = EventTriggerType.PointerExit;
        pointerExit.callback.AddListener((eventData) => { OnExit(); });
        eventTrigger.triggers.Add(pointerExit);

        ItemInventoryUI.cardButton.onClick.AddListener(OnClickCard);
        ItemInventoryUI.buyButton.onClick.AddListener(OnClickBuy);
        ItemInventoryUI.discardButton.onClick.AddListener(OnClickDiscard);
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the handler count balanced and stops
    /// inactive buttons from refreshing on language changes; overrides must call base to keep this
    /// pairing.
    /// </summary>
    protected virtual void OnEnable()
    {
        m_Settings.m_ChangeLanguageCallback += this.UpdateButtonNameAndDesc;
    }

    protected virtual void OnDisable()
    {
        m_Settings.m_ChangeLanguageCallback -= this.UpdateButtonNameAndDesc;
    }

    public abstract void UpdateButtonWithAssignedData();
    public abstract void UpdateButtonNameAndDesc();
    public abstract void OnEnter();
    public abstract void OnExit();
    public abstract void OnClickCard();
    public abstract void OnClickBuy();
    public abstract void OnClickDiscard();

    #region Public Methods
    /// <summary>
    /// Tiers 1 to 4 map to RarityIcon1 through RarityIcon4; any other value leaves the current
    /// sprite unchanged.
    /// </summary>
    public void UpdateRarityIconImage(int rarityTier)
    {
        if (rarityTier == 1)
        {
            CardComponents.CardRarity.sprite = CardSprites.RarityIcon1;
        }
        else if (rarityTier == 2)
        {
            CardComponents.CardRarity.sprite = CardSprites.RarityIcon2;
        }
        else if (rarityTier == 3)
        {
            CardComponents.CardRarity.sprite = CardSprites.RarityIcon3;
        }
        else if (rarityTier == 4)
        {
            CardComponents.CardRarity.sprite = CardSprites.RarityIcon4;
        }
    }
    public void ToggleLevelupFrame(bool isLeveledUp)
    {
        if (isLeveledUp)
        {
            CardComponents.CardFrame.sprite = CardSprites.LeveledUpFrame;
        }
        else
        {
            CardComponents.CardFrame.sprite = CardSprites.NotLeveledUpFrame;
        }
    }

    #endregion

    #region Control Button UI

    public void SetIndex(int index)
    {
        this.itemButtonIndex = index;
    }

    /// <summary>
    /// Sold-out and max-upgrade share one overlay object, so showing one replaces the other's
    /// sprite; moving it to last sibling draws it above the card's other children.
    /// </summary>
    public void ShowSoldOutImage()
    {
        CardComponents.DisabledImage.GetComponent<Image>().sprite = CardSprites.SoldOut;
        CardComponents.DisabledImage.SetActive(true);
        CardComponents.DisabledImage.transform.SetAsLastSibling();
    }

    public void ShowMaxUpgradedImage()
    {
        CardComponents.DisabledImage.GetComponent<Image>().sprite = CardSprites.MaxUpgrade;
        CardComponents.DisabledImage.SetActive(true);
        CardComponents.DisabledImage.transform.SetAsLastSibling();
    }

    public void HideDisabledImage()
    {
        CardComponents.DisabledImage.SetActive(false);
    }

    /// <summary>
    /// Each call adds another listener without clearing earlier ones, and only HideDraftingButton
    /// removes them, so pairing each show with a hide keeps one action per click.
    /// </summary>
    public void ShowDraftingButton(System.Action draftButtonAction)
    {
        ItemInventoryUI.draftButton.gameObject.SetActive(true);
        ItemInventoryUI.draftButton.onClick.AddListener(() =>
        {
            draftButtonAction();
        });
    }
    public void HideDraftingButton()
    {
        ItemInventoryUI.draftButton.gameObject.SetActive(false);
        ItemInventoryUI.draftButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Same rule as the drafting button: listeners accumulate until HideInfoButton clears them.
    /// </summary>
    public void ShowInfoButton(System.Action infoButtonAction)
    {
        ItemInventoryUI.infoButton.gameObject.SetActive(true);
        ItemInventoryUI.infoButton.onClick.AddListener(() =>
        {
            infoButtonAction();
        });
    }

    public void HideInfoButton()
    {
        ItemInventoryUI.infoButton.gameObject.SetActive(false);
        ItemInventoryUI.infoButton.onClick.RemoveAllListeners();
    }



    #endregion
}
