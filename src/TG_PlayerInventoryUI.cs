/*
 * Drives the player's inventory screen: owned squad, spell and utility cards from the save data
 * appear under a deck tab, relics under a relic tab, and the player can browse, discard or upgrade
 * them. Tab and filter toggles call ChangeState and ShowDeckBasedOnCardTypeFilter, which read the
 * save-data lists, resolve each entry to its card asset and pass parallel card and misc-data lists
 * to AssignDeck. AssignDeck and AssignRelic fill pooled buttons through the Assign*ToButton
 * methods, whose click handlers are chosen from selectState at the moment each button is assigned.
 * Clicks lead to the info panel, the discard methods or ShowUpgradePanel, which hand control back
 * to the world map singleton when the action completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class TG_PlayerInventoryUI : TG_InventoryBaseUI
{
    #region Main Script Methods

    /// <summary>
    /// Which tab is showing: DECK shows slotPanel.deckGroup with the card buttons, RELIC shows
    /// slotPanel.relicGroup.
    /// </summary>
    public enum State
    {
        DECK,
        RELIC
    }

    /// <summary>
    /// Interaction mode, read when buttons are assigned and when an info panel opens; it decides
    /// whether a card click only shows details, offers a discard command or opens the upgrade
    /// choices. ChangeSelectState has no branch for REPLACE, so entering it leaves the tab and exit
    /// button visibility unchanged.
    /// </summary>
    public enum SelectState
    {
        BROWSE,

        REPLACE,

        DISCARD,

        UPGRADE
    }

    /// <summary>
    /// Receives the two upgrade choices picked in ShowUpgradePanel.
    /// </summary>
    [Header("Other UI Ref")]
    [SerializeField]
    private TG_UpgradePanel upgradePanel;

    /// <summary>
    /// Current tab, set through ChangeState and shown read-only in the inspector.
    /// </summary>
    [Header("State")]
    [ReadOnly]
    [SerializeField]
    public State state;
    /// <summary>
    /// Current mode, set through ChangeSelectState. The Assign*ToButton methods read it while
    /// wiring each button, so changing it later does not rewire buttons that are already assigned.
    /// </summary>
    [ReadOnly]
    [SerializeField]
    public SelectState selectState;

    /// <summary>
    /// Tab toggles; their listeners call ChangeState, so setting isOn from code switches the tab
    /// just as a click would.
    /// </summary>
    [Header("Tab Buttons")]
    public Toggle m_DeckTabButton;

    public Toggle m_RelicTabButton;

    /// <summary>
    /// Container of the card-type filter toggles, shown or hidden by SetFilterButtonVisibility.
    /// </summary>
    [Header("Cards")]
    [SerializeField]
    private GameObject m_TypeFilterGroup;
    
    /// <summary>
    /// Type filters are checked in the order All, Squad, Spell, Utility; the first one that is on
    /// decides which save lists are read, and with none on the deck shows no cards.
    /// </summary>
    [SerializeField]
    private Toggle m_AllCardFilter;
    [SerializeField]
    private Toggle m_SquadCardFilter;
    [SerializeField]
    private Toggle m_SpellCardFilter;
    [SerializeField]
    private Toggle m_UtilityCardFilter;

    /// <summary>
    /// Empty-list notices, one for each specific filter. AssignDeck and WaitToAssignButtons turn
    /// all of them off and then show at most the one matching the active filter. The All filter has
    /// no notice.
    /// </summary>
    [SerializeField]
    private GameObject m_NoSquadCardNotif;

    [SerializeField]
    private GameObject m_NoSpellCardNotif;

    [SerializeField]
    private GameObject m_NoUtilityCardNotif;

    [Header("Card Rarity Filter")]
    public GameObject m_RarityFilterGroup;

    [Header("Inventory Size")]
    public Text inventoryAmountText;

    [Header("Relics")]
    [SerializeField]
    TG_SO_RelicPersistents m_RelicPersistents;

    /// <summary>
    /// Shown by AssignRelic when the relic button pool is empty.
    /// </summary>
    [SerializeField]
    private GameObject m_NoRelicNotif;

    /// <summary>
    /// Unique ID of the card whose info panel was opened last; each Open*InfoPanel method sets it.
    /// </summary>
    protected string currentSelectedCardUniqueID;

    /// <summary>
    /// Set by StartPreviewDeck. While it is true, filter changes only show or hide existing buttons
    /// by type and do not rebuild them from save data. It is private and is only ever assigned
    /// true, so once set it stays set for the life of this component.
    /// </summary>
    private bool isPreview;

    #region After Upgrading

    /// <summary>
    /// One-shot callback run by ExecuteAfterUpgradingAction, which clears it afterwards.
    /// </summary>
    public Action AfterUpgradingAction;

    #endregion

    #region unity methods

    /// <summary>
    /// Registers all toggle handlers. Unity's onValueChanged fires on every change of isOn, to true
    /// and to false, and these handlers ignore the new value. A toggle turning off therefore also
    /// plays the generic button sound and reruns its handler. Setting isOn from code fires them
    /// too, but only when the value actually changes.
    /// </summary>
    private void Start()
    {
        m_DeckTabButton.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });
        m_RelicTabButton.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });

        m_AllCardFilter.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });
        m_SquadCardFilter.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });
        m_SpellCardFilter.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });
        m_UtilityCardFilter.onValueChanged.AddListener( a => { MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton(); });
        
        //TAB BUTTON
        m_DeckTabButton.onValueChanged.AddListener(a => { ChangeState(State.DECK); });
        m_RelicTabButton.onValueChanged.AddListener(a => { ChangeState(State.RELIC); });

        //FILTER BUTTON
        m_AllCardFilter.onValueChanged.AddListener(a => { ShowDeckBasedOnCardTypeFilter(); });
        m_SquadCardFilter.onValueChanged.AddListener(a => { ShowDeckBasedOnCardTypeFilter(); });
        m_SpellCardFilter.onValueChanged.AddListener(a => { ShowDeckBasedOnCardTypeFilter(); });
        m_UtilityCardFilter.onValueChanged.AddListener(a => { ShowDeckBasedOnCardTypeFilter(); });
    }

    #endregion

    public override void Init()
    {
        base.Init(); //Don't remove this
    }

    #region Inventory Open Close

    [Header("Others")]
    [SerializeField]
    private Scrollbar m_InventoryScrollbar;

    /// <summary>
    /// Opens through the base class, then sets the scrollbar to 1, one end of its range, so each
    /// opening starts from the same scroll position.
    /// </summary>
    public override void ShowInventoryUI()
    {
        base.ShowInventoryUI();
        m_InventoryScrollbar.value = 1.0f;
        Debug.Log("Show Player Inventory");
    }

    #endregion

    /// <summary>
    /// Replaces any callback already stored; only one is kept at a time.
    /// </summary>
    public void AssignAfterUpgradingAction(Action action)
    {
        AfterUpgradingAction = action;
    }

    /// <summary>
    /// Runs the stored callback at most once, because it is cleared after it returns and a second
    /// call finds null. A callback assigned from inside the running callback is cleared as well,
    /// since the null assignment comes after the call. If the callback throws, the clearing line is
    /// not reached.
    /// </summary>
    public void ExecuteAfterUpgradingAction()
    {
        if (AfterUpgradingAction != null)
        {
            AfterUpgradingAction();
            AfterUpgradingAction = null;
        }
    }

    /// <summary>
    /// Used by ChangeSelectState when entering BROWSE.
    /// </summary>
    public void ShowTabButtons()
    {
        m_DeckTabButton.gameObject.SetActive(true);
        m_RelicTabButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Used by ChangeSelectState when entering DISCARD or UPGRADE.
    /// </summary>
    public void HideTabButtons()
    {
        m_DeckTabButton.gameObject.SetActive(false);
        m_RelicTabButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows or hides the whole type filter row at once.
    /// </summary>
    public void SetFilterButtonVisibility(bool value)
    {
        m_TypeFilterGroup.SetActive(value);
    }

    /// <summary>
    /// Rebuilds the deck tab from save data using whichever filter toggle is on. Each save entry's
    /// CardID is resolved to its card asset in the matching database, and the entry's misc data
    /// goes to the same index of a second list, so AssignDeck can pair them by position. Under All
    /// the order is every squad, then every spell, then every utility, and that becomes the
    /// on-screen order.
    /// </summary>
    public void ShowDeckBasedOnCardTypeFilter()
    {
        m_InventoryScrollbar.value = 1.0f;

        List<TG_SO_CardData> tempSoCardDataList = new List<TG_SO_CardData>();
        List<TG_InventoryMiscData> tempInvMiscDataList = new List<TG_InventoryMiscData>();

        // In preview mode the buttons already in itemButtonList are hidden and re-shown by type
        // after a short delay, without a rebuild, so the preview keeps whatever cards were
        // assigned before it began.
        if (isPreview)
        {
            foreach (var itemButton in itemButtonList)
            {
                itemButton.gameObject.SetActive(false);
            }
            StartCoroutine(WaitToAssignButtons());
            return;
        }

        if (m_AllCardFilter.isOn)
        {
            // Each save entry adds one card, so two owned copies of the same card ID produce two
            // entries and two buttons.
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData)
            {
                TG_SO_SquadData sd = squadDatabase.GetCardDataById<TG_SO_SquadData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SpellSaveData)
            {
                TG_SO_SpellData sd = spellDatabase.GetCardDataById<TG_SO_SpellData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UtilitySaveData)
            {
                TG_SO_UtilityCardData ucd = utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(card.CardID);
                tempSoCardDataList.Add(ucd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_SquadCardFilter.isOn)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData)
            {
                TG_SO_SquadData sd = squadDatabase.GetCardDataById<TG_SO_SquadData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_SpellCardFilter.isOn)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SpellSaveData)
            {
                TG_SO_SpellData sd = spellDatabase.GetCardDataById<TG_SO_SpellData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_UtilityCardFilter.isOn)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UtilitySaveData)
            {
                TG_SO_UtilityCardData ucd = utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(card.CardID);
                tempSoCardDataList.Add(ucd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }

        // Reached with empty lists when no filter toggle is on, and every card button is then
        // hidden.
        AssignDeck(tempSoCardDataList, tempInvMiscDataList);
    }

    /// <summary>
    /// Overload that takes the type directly instead of reading the toggles. ALL stands for all
    /// types.
    /// </summary>
    public void ShowDeckBasedOnCardTypeFilter(TG_CardType m_CardType)
    {
        // Same rebuild as the parameterless overload, but the type comes from the argument and the
        // filter toggles are neither read nor changed. A type other than ALL, SQUAD, SPELL or
        // UTILITY gives empty lists and hides all cards. The preview branch still goes through
        // WaitToAssignButtons, which does read the toggles.
        m_InventoryScrollbar.value = 1.0f;
        
        List<TG_SO_CardData> tempSoCardDataList = new List<TG_SO_CardData>();
        List<TG_InventoryMiscData> tempInvMiscDataList = new List<TG_InventoryMiscData>();

        if (isPreview)
        {
            foreach (var itemButton in itemButtonList)
            {
                itemButton.gameObject.SetActive(false);
            }
            StartCoroutine(WaitToAssignButtons());
            return;
        }

        if (m_CardType == TG_CardType.ALL)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData)
            {
                TG_SO_SquadData sd = squadDatabase.GetCardDataById<TG_SO_SquadData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }

            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SpellSaveData)
            {
                TG_SO_SpellData sd = spellDatabase.GetCardDataById<TG_SO_SpellData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }

            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UtilitySaveData)
            {
                TG_SO_UtilityCardData ucd = utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(card.CardID);
                tempSoCardDataList.Add(ucd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_CardType == TG_CardType.SQUAD)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData)
            {
                TG_SO_SquadData sd = squadDatabase.GetCardDataById<TG_SO_SquadData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_CardType == TG_CardType.SPELL)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SpellSaveData)
            {
                TG_SO_SpellData sd = spellDatabase.GetCardDataById<TG_SO_SpellData>(card.CardID);
                tempSoCardDataList.Add(sd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }
        else if (m_CardType == TG_CardType.UTILITY)
        {
            foreach (var card in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UtilitySaveData)
            {
                TG_SO_UtilityCardData ucd = utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(card.CardID);
                tempSoCardDataList.Add(ucd);
                tempInvMiscDataList.Add(card.inventoryMiscData);
            }
        }

        AssignDeck(tempSoCardDataList, tempInvMiscDataList);
    }

    /// <summary>
    /// Re-shows the preview buttons that match the active filter toggle after 0.1 seconds of real
    /// time, so it also runs when Time.timeScale is 0. Buttons are matched by exact runtime type,
    /// not by inheritance. Each notice appears only when its own filter is on and no button of that
    /// type was found. For example, with Spell on and itemButtonList holding only squad buttons,
    /// nothing is re-shown and the spell notice appears.
    /// </summary>
    public IEnumerator WaitToAssignButtons()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        bool squadExist = false;
        bool spellExist = false;
        bool utilityExist = false;
        
        foreach (var itemButton in itemButtonList)
        {
            if (m_AllCardFilter.isOn)
            {
                if (itemButton.GetType() == typeof(TG_SquadInventoryButton)) itemButton.gameObject.SetActive(true);
                if (itemButton.GetType() == typeof(TG_SpellInventoryButton)) itemButton.gameObject.SetActive(true);
                if (itemButton.GetType() == typeof(TG_UtilityInventoryButton)) itemButton.gameObject.SetActive(true);
            }
            else if (m_SquadCardFilter.isOn)
            {
                if (itemButton.GetType() == typeof(TG_SquadInventoryButton))
                {
                    itemButton.gameObject.SetActive(true);
                    squadExist = true;
                }
            }
            else if (m_SpellCardFilter.isOn)
            {
                if (itemButton.GetType() == typeof(TG_SpellInventoryButton))
                {
                    itemButton.gameObject.SetActive(true);
                    spellExist = true;
                }
            }
            else if (m_UtilityCardFilter.isOn)
            {
                if (itemButton.GetType() == typeof(TG_UtilityInventoryButton))
                {
                    itemButton.gameObject.SetActive(true);
                    utilityExist = true;
                }
            }
        }
        
        m_NoSquadCardNotif.SetActive(false);
        m_NoSpellCardNotif.SetActive(false);
        m_NoUtilityCardNotif.SetActive(false);
        if (!squadExist && m_SquadCardFilter.isOn) m_NoSquadCardNotif.SetActive(true);
        if (!spellExist && m_SpellCardFilter.isOn) m_NoSpellCardNotif.SetActive(true);
        if (!utilityExist && m_UtilityCardFilter.isOn) m_NoUtilityCardNotif.SetActive(true);
    }

    /// <summary>
    /// Switches the visible group. Choosing DECK also turns the All filter on, which fires its
    /// listener and rebuilds the deck with every card type if All was off; if All was already on,
    /// no rebuild happens here. RELIC does not touch the relic buttons, which AssignRelic fills.
    /// </summary>
    public void ChangeState(State newState)
    {
        state = newState;

        if (state == State.DECK)
        {
            slotPanel.deckGroup.gameObject.SetActive(true);
            slotPanel.relicGroup.gameObject.SetActive(false);

            m_AllCardFilter.isOn = true;
        }
        else if (state == State.RELIC)
        {
            slotPanel.deckGroup.gameObject.SetActive(false);
            slotPanel.relicGroup.gameObject.SetActive(true);
        }

        Debug.Log("Change State");
        m_InventoryScrollbar.value = 1.0f;
    }

    /// <summary>
    /// Sets the mode together with the controls around it. BROWSE shows the tab toggles and the
    /// exit button. DISCARD and UPGRADE hide both, so neither can be used until the mode changes
    /// again.
    /// </summary>
    public void ChangeSelectState(SelectState newSelectState)
    {
        selectState = newSelectState;

        if (selectState == SelectState.BROWSE)
        {
            ShowTabButtons();
            exitButton.gameObject.SetActive(true);
        }
        else if (selectState == SelectState.DISCARD)
        {
            HideTabButtons();
            exitButton.gameObject.SetActive(false);
        }
        else if (selectState == SelectState.UPGRADE)
        {
            HideTabButtons();
            exitButton.gameObject.SetActive(false);
        }
    }

    #region Ready To Browse.

    /// <summary>
    /// Turns on the requested tab toggle and also sets the groups directly, because the toggle's
    /// listener only runs ChangeState when isOn actually changes; then it enters BROWSE.
    /// </summary>
    public void StartBrowsing(State browseState)
    {
        switch (browseState)
        {
            case State.DECK:

                m_DeckTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(true);
                slotPanel.relicGroup.gameObject.SetActive(false);
                break;

            case State.RELIC:

                m_RelicTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(false);
                slotPanel.relicGroup.gameObject.SetActive(true);
                break;
        }

        ChangeSelectState(SelectState.BROWSE);
    }

    /// <summary>
    /// Enters BROWSE, selects the deck tab and the All filter, and only then sets isPreview. Any
    /// rebuild those toggles fire therefore reads the full save data, while later filter changes go
    /// through the preview path.
    /// </summary>
    public void StartPreviewDeck()
    {
        ChangeSelectState(SelectState.BROWSE);

        m_DeckTabButton.isOn = true;
        m_AllCardFilter.isOn = true;
        isPreview = true;
    }

    #endregion

    #region Ready To Discard

    /// <summary>
    /// Same tab setup as StartBrowsing, but it ends in DISCARD mode, which hides the tab toggles
    /// and the exit button.
    /// </summary>
    public void StartDiscarding(State discardState)
    {
        switch (discardState)
        {
            case State.DECK:

                m_DeckTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(true);
                slotPanel.relicGroup.gameObject.SetActive(false);
                break;

            case State.RELIC:

                m_RelicTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(false);
                slotPanel.relicGroup.gameObject.SetActive(true);
                break;
        }

        ChangeSelectState(SelectState.DISCARD);
    }

    #endregion
    
    #region Ready To Upgrade

    /// <summary>
    /// Same tab setup as StartBrowsing, but it ends in UPGRADE mode.
    /// </summary>
    public void StartUpgrading(State upgradeState)
    {
        switch (upgradeState)
        {
            case State.DECK:

                m_DeckTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(true);
                slotPanel.relicGroup.gameObject.SetActive(false);
                break;

            case State.RELIC:

                m_RelicTabButton.isOn = true;
                slotPanel.deckGroup.gameObject.SetActive(false);
                slotPanel.relicGroup.gameObject.SetActive(true);
                break;
        }

        ChangeSelectState(SelectState.UPGRADE);
    }

    /// <summary>
    /// Runs the stored after-upgrade callback first, then returns to BROWSE, hides the upgrade and
    /// other info panels, and closes the inventory.
    /// </summary>
    public void FinishUpgrading()
    {
        ExecuteAfterUpgradingAction();
        ChangeSelectState(SelectState.BROWSE);
        infoPanel.HideUpgradeInfoPanel();
        infoPanel.HideAllInfoPanel();
        HideInventoryUI();
    }

    /// <summary>
    /// Switches the mode only; buttons already shown keep the handlers they were given under the
    /// previous mode.
    /// </summary>
    public void StartUpgradeCard()
    {
        ChangeSelectState(SelectState.UPGRADE);
    }

    #endregion

    /// <summary>
    /// Hands control back to the world map singleton after each of the discard methods below.
    /// </summary>
    public void EndDiscarding()
    {
        MyTools_GenericSingleton<TG_WorldMap>.Instance.EndDiscard();
    }

    /// <summary>
    /// Replaces the squad in save data that matches the button's assigned card ID (not a unique ID)
    /// with the given squad, then tells the world map that drafting is finished.
    /// </summary>
    public void ReplaceSquad(TG_SquadInventoryButton squadInventoryButton, TG_SO_SquadData squadData)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.ReplaceSquadByID(squadInventoryButton.AssignedSquadData.CardID, squadData);
        MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();
    }

    /// <summary>
    /// Removes the card from save data first, then hides its button and hands control back to the
    /// world map. The spell, utility and relic versions below follow the same three steps in the
    /// same order.
    /// </summary>
    public void DiscardSquad(string uniqueID, TG_SquadInventoryButton squadInventoryButton)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DiscardSquadByUniqueId(uniqueID);
        HideSquadButtonByReference(squadInventoryButton);

        EndDiscarding();
    }

    public void DiscardSpell(string uniqueID, TG_SpellInventoryButton spellInventoryButton)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DiscardSpellByUniqueId(uniqueID);
        HideSpellButtonByReference(spellInventoryButton);

        EndDiscarding();
    }

    public void DiscardUtility(string uniqueID, TG_UtilityInventoryButton utilityInventoryButton)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DiscardUtilityByUniqueId(uniqueID);
        HideUtilityButtonByReference(utilityInventoryButton);

        EndDiscarding();
    }

    public void DiscardRelic(string uniqueID, TG_RelicInventoryButton relicInventoryButton)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DiscardRelicById(uniqueID);
        HideRelicButtonByReference(relicInventoryButton);

        EndDiscarding();
    }

    /// <summary>
    /// Fills the relic tab from a relic list plus an optional misc-data list matched by index;
    /// where the misc list is null or shorter, the button gets null misc data. Button i is moved to
    /// sibling index i so the on-screen order follows the list, and pooled buttons past the end of
    /// the list are hidden, not destroyed.
    /// </summary>
    public void AssignRelic(List<TG_SO_RelicData> relicDataList, List<TG_InventoryMiscData> invMiscDataList = null)
    {
        CleanRelicButtonListAction();

        for (int i = 0; i < relicDataList.Count; i++)
        {
            TG_InventoryMiscData invMiscData = null;
            if (invMiscDataList != null && invMiscDataList.Count > i)
            {
                invMiscData = invMiscDataList[i];
            }

            AssignRelicToButton(i, relicDataList[i], invMiscData).transform.SetSiblingIndex(i);
        }

        for (int i = relicDataList.Count; i < relicButtonList.Count; i++)
        {
            HideRelicButtonByIndex(i);
        }

        if (relicButtonList.Count == 0)
        {
            m_NoRelicNotif.SetActive(true);
            return;
        }
        
        m_NoRelicNotif.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the deck tab from one mixed card list. Each card type has its own button pool and
    /// running index, while the sibling index is the position in the whole list, so the types stay
    /// interleaved in input order. For example, [squad, spell, squad] uses squad buttons 0 and 1
    /// and spell button 0, placed at sibling indices 0, 2 and 1.
    /// </summary>
    public void AssignDeck(List<TG_SO_CardData> cardDataList, List<TG_InventoryMiscData> invMiscDataList = null)
    {
        CleanSquadButtonListAction();
        CleanSpellButtonListAction();
        CleanUtilityButtonListAction();

        // Next free slot in each pool. After the loop each equals the number of cards of that
        // type, and pool buttons from that index on are hidden.
        int squadButtonIndex = 0;
        int spellButtonIndex = 0;
        int utilityButtonIndex = 0;

        TG_ItemInventoryButton button = null;

        // itemButtonList is emptied and then refilled with the buttons used in this pass, so in
        // preview mode WaitToAssignButtons only works on these.
        for (int i = 0; i < itemButtonList.Count; i++)
        {
            itemButtonList[i].gameObject.SetActive(false);
        }
        itemButtonList.Clear();

        for (int i = 0; i < cardDataList.Count; i++)
        {
            // Misc data pairs with card data by index. A missing entry becomes null, and the
            // button then gets an empty unique ID.
            TG_InventoryMiscData invMiscData = null;
            if (invMiscDataList != null && invMiscDataList.Count > i) {
                invMiscData = invMiscDataList[i];
            }

            // Types are matched exactly, so a subclass of one of these card types gets no button
            // of its own.
            if (cardDataList[i].GetType() == typeof(TG_SO_SquadData))
            {
                button = AssignSquadToButton(squadButtonIndex, (TG_SO_SquadData) cardDataList[i], invMiscData);
                button.transform.SetSiblingIndex( i );
                squadButtonIndex++;
            }

            if (cardDataList[i].GetType() == typeof(TG_SO_SpellData))
            {
                button = AssignSpellToButton(spellButtonIndex,(TG_SO_SpellData)cardDataList[i], invMiscData);
                button.transform.SetSiblingIndex( i );
                spellButtonIndex++;
            }
            
            if (cardDataList[i].GetType() == typeof(TG_SO_UtilityCardData))
            {
                button = AssignUtilityToButton(utilityButtonIndex, (TG_SO_UtilityCardData)cardDataList[i], invMiscData);
                button.transform.SetSiblingIndex( i );
                utilityButtonIndex++;
            }

            if (button != null)
            {
                itemButtonList.Add(button);
            }
        }

        for (int i = squadButtonIndex; i < squadButtonList.Count; i++)
        {
            HideSquadButtonByIndex(i);
        }

        for (int i = spellButtonIndex; i < spellButtonList.Count; i++)
        {
            HideSpellButtonByIndex(i);
        }

        for (int i = utilityButtonIndex; i < utilityButtonList.Count; i++)
        {
            HideUtilityButtonByIndex(i);
        }

        m_NoSquadCardNotif.SetActive(false);
        m_NoSpellCardNotif.SetActive(false);
        m_NoUtilityCardNotif.SetActive(false);
        // A notice appears only when no card buttons were made and a specific filter is on; under
        // All an empty deck shows no notice.
        if (itemButtonList.Count == 0)
        {
            if (m_SquadCardFilter.isOn) m_NoSquadCardNotif.SetActive(true);
            else if (m_SpellCardFilter.isOn) m_NoSpellCardNotif.SetActive(true);
            else if (m_UtilityCardFilter.isOn) m_NoUtilityCardNotif.SetActive(true);
        }

        Debug.Log("AssignDeck");
        m_InventoryScrollbar.value = 1.0f;
    }

    /// <summary>
    /// Records the selected card, then opens its details according to the current mode. In DISCARD
    /// the panel's command button discards this squad and hides its button. In UPGRADE the command
    /// opens the upgrade choices, but only when the squad has upgrade choice data; otherwise the
    /// panel opens with no command. The command label is set after the panel is shown.
    /// </summary>
    public void OpenSquadInfoPanel(string uniqueID, TG_SO_SquadData squadData, TG_UnitModelViewer unitModelViewer,
        TG_SquadInventoryButton selectedSquadInventoryButton)
    {
        currentSelectedCardUniqueID = uniqueID;

        if (selectState == SelectState.BROWSE)
        {
            infoPanel.ShowBaseSquadInfo(squadData, unitModelViewer, selectedSquadInventoryButton, false);
        }
        else if (selectState == SelectState.DISCARD)
        {
            infoPanel.ShowBaseSquadInfo(squadData, unitModelViewer, selectedSquadInventoryButton, false, true,
                () => {
                        DiscardSquad(uniqueID, selectedSquadInventoryButton);
                    });
            infoPanel.baseDetailInfoUI.ChangeCommandButtonText("DISCARD");
        }
        else if (selectState == SelectState.UPGRADE)
        {
            if (squadData.SquadUpgradeChoiceData.Count > 0)
            {
                infoPanel.ShowBaseSquadInfo(squadData, unitModelViewer, selectedSquadInventoryButton, false, true,
                    () =>
                    {
                        ShowUpgradePanel(uniqueID);
                    });
                infoPanel.baseDetailInfoUI.ChangeCommandButtonText("UPGRADE");
            }
            else
            {
                infoPanel.ShowBaseSquadInfo(squadData, unitModelViewer, selectedSquadInventoryButton, false);
            }
        }
    }

    /// <summary>
    /// Works like OpenSquadInfoPanel, except that in BROWSE no panel opens while the battle scene
    /// is active, and the command label is not changed here.
    /// </summary>
    public void OpenSpellInfoPanel(string uniqueID, TG_SO_SpellData spellData, TG_SpellInventoryButton selectedSpellInventoryButton)
    {
        currentSelectedCardUniqueID = uniqueID;

        if (selectState == SelectState.BROWSE)
        {
            if (SceneManager.GetActiveScene().name != TG_SceneNames.BATTLESCENE)
            {
                infoPanel.ShowBaseSpellInfo(spellData, false);
            }
        }
        else if (selectState == SelectState.DISCARD)
        {
            infoPanel.ShowBaseSpellInfo(spellData, false, true, 
                () => {
                    DiscardSpell(uniqueID, selectedSpellInventoryButton);
                    });
        }
        else if (selectState == SelectState.UPGRADE)
        {
            if (spellData.SpellUpgradeChoiceData.Count > 0)
            {
                infoPanel.ShowBaseSpellInfo(spellData, false, true, () =>
                {
                    ShowUpgradePanel(uniqueID);
                });
            }
            else
            {
                infoPanel.ShowBaseSpellInfo(spellData, false);
            }
        }
    }

    /// <summary>
    /// Same flow as OpenSpellInfoPanel for utility cards, including skipping the browse panel in
    /// the battle scene.
    /// </summary>
    public void OpenUtilityInfoPanel(string uniqueID, TG_SO_UtilityCardData utilityCardData,
        TG_UtilityInventoryButton selectedUtilityInventoryButton)
    {
        currentSelectedCardUniqueID = uniqueID;

        if (selectState == SelectState.BROWSE)
        {
            if (SceneManager.GetActiveScene().name != TG_SceneNames.BATTLESCENE)
            {
                infoPanel.ShowBaseUtilityInfo(utilityCardData, false);
            }
        }
        else if (selectState == SelectState.DISCARD)
        {
            infoPanel.ShowBaseUtilityInfo(utilityCardData, false, true,
                () =>
                    {
                        DiscardUtility(uniqueID, selectedUtilityInventoryButton);
                    });
        }
        else if (selectState == SelectState.UPGRADE)
        {
            if (utilityCardData.UtilityUpgradeChoiceData.Count > 0)
            {
                infoPanel.ShowBaseUtilityInfo(utilityCardData, false, true, () =>
                {
                    ShowUpgradePanel(uniqueID);
                });
            }
            else
            {
                infoPanel.ShowBaseUtilityInfo(utilityCardData, false);
            }
        }
    }

    /// <summary>
    /// Offers two upgrade choices for the card with the given unique ID. The draws come from the
    /// global random generator seeded with the card's saved RandomSeed, so reopening the panel for
    /// the same card shows the same pair. The generator state is saved before seeding and restored
    /// after both draws, so other code using UnityEngine.Random continues its sequence as if these
    /// draws never happened. A save entry of none of the three card types does nothing.
    /// </summary>
    public void ShowUpgradePanel(string uniqueID)
    {
        var saveData = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetSaveDataByUniqueID(uniqueID);

        if (saveData.GetType() == typeof(TG_SquadSaveData))
        {
            var tempSaveData = (TG_SquadSaveData) saveData;
            var tempSoData = squadDatabase.GetCardDataById<TG_SO_SquadData>(tempSaveData.CardID);

            // The choices are copied into a new list, so the RemoveAt below does not alter the
            // collection returned by the card asset.
            var upgradableData = new List<TG_SO_SquadData>(tempSoData.GetUpgradeChoices());
            if (upgradableData != null)
            {
                var state = Random.state;
                Random.InitState(tempSaveData.RandomSeed);

                // Random.Range with int bounds excludes the upper bound, so the pick is a valid
                // index from 0 to Count - 1.
                int RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_SquadData firstSquadData = upgradableData[RandomPickValue];
                // With two or more choices, the first pick is removed before the second draw, so the
                // two offers are different entries. For example, with 3 choices and a first pick of 1,
                // the second draw is Range(0, 2) over the two that remain.
                if (upgradableData.Count > 1) upgradableData.RemoveAt(RandomPickValue);

                // With exactly one choice nothing was removed, so this draw is Range(0, 1), which
                // gives 0, and both offers are that single entry.
                RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_SquadData secondSquadData = upgradableData[RandomPickValue];

                Random.state = state;

                upgradePanel.ShowUpgradePanel();
                // The unique ID comes from the save entry's misc data, and the world map's
                // FinishUpgrade is the callback handed to the panel.
                upgradePanel.ShowUpgradeChoices(saveData.inventoryMiscData.uniqueID, tempSoData, firstSquadData, secondSquadData, MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishUpgrade);
            }

        }
        else if (saveData.GetType() == typeof(TG_SpellSaveData))
        {
            // Repeats the squad steps with the spell database and save type, seeded the same way
            // from the card's RandomSeed, so a single choice is likewise offered twice.
            var tempSaveData = (TG_SpellSaveData)saveData;
            var tempSoData = spellDatabase.GetCardDataById<TG_SO_SpellData>(tempSaveData.CardID);
            var upgradableData = new List<TG_SO_SpellData>(tempSoData.GetUpgradeChoices());
            if (upgradableData != null)
            {
                var state = Random.state;
                Random.InitState(tempSaveData.RandomSeed);

                // The upper bound is exclusive, and with two or more choices the first pick is
                // removed below so the second is a different entry.
                int RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_SpellData firstSpellData = upgradableData[RandomPickValue];
                if (upgradableData.Count > 1) upgradableData.RemoveAt(RandomPickValue);

                RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_SpellData secondSpellData = upgradableData[RandomPickValue];

                Random.state = state;

                upgradePanel.ShowUpgradePanel();
                upgradePanel.ShowUpgradeChoices(saveData.inventoryMiscData.uniqueID, tempSoData, firstSpellData, secondSpellData, MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishUpgrade);
            }
        }
        else if (saveData.GetType() == typeof(TG_UtilitySaveData))
        {
            // Repeats the same steps for utility cards with their own database and save type.
            var tempSaveData = (TG_UtilitySaveData)saveData;
            var tempSoData = utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(tempSaveData.CardID);
            var upgradableData = new List<TG_SO_UtilityCardData>(tempSoData.GetUpgradeChoices());
            if (upgradableData != null)
            {
                var state = Random.state;
                Random.InitState(tempSaveData.RandomSeed);

                // The upper bound is exclusive, and with two or more choices the first pick is
                // removed below so the second is a different entry.
                int RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_UtilityCardData firstUtilityCardData = upgradableData[RandomPickValue];
                if (upgradableData.Count > 1) upgradableData.RemoveAt(RandomPickValue);

                RandomPickValue = Random.Range(0, upgradableData.Count);
                TG_SO_UtilityCardData secondUtilityCardData = upgradableData[RandomPickValue];

                Random.state = state;

                upgradePanel.ShowUpgradePanel();
                upgradePanel.ShowUpgradeChoices(saveData.inventoryMiscData.uniqueID, tempSoData, firstUtilityCardData, secondUtilityCardData, MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishUpgrade);
            }
        }
    }

    /// <summary>
    /// Fetches or creates pool slot buttonIndex and wires it for this squad. A new button is made
    /// only when buttonIndex equals the pool size, so callers must fill slots in order from 0, as
    /// AssignDeck does. Each call takes a free model viewer from the manager for the button's unit
    /// preview.
    /// </summary>
    public TG_ItemInventoryButton AssignSquadToButton(int buttonIndex, TG_SO_SquadData squadData,
        TG_InventoryMiscData invMiscData)
    {
        if (squadButtonList.Count <= buttonIndex)
        {
            var button = Instantiate(squadButtonPrefab, slotPanel.deckGroup).GetComponent<TG_SquadInventoryButton>();
            squadButtonList.Add(button);
        }
        else
        {
            ShowSquadButtonByIndex(buttonIndex);
        }

        TG_UnitModelViewer modelViewer = unitModelViewerManager.GetFreeModelViewer();

        squadButtonList[buttonIndex].gameObject.SetActive(true);
        squadButtonList[buttonIndex].Init(squadData,invMiscData, modelViewer);
        squadButtonList[buttonIndex].UpdateButtonWithAssignedData();

        // Stays empty when no misc data was given; the handlers below capture this value.
        string uniqueID = "";
        if (invMiscData != null)
        {
            uniqueID = invMiscData.uniqueID;
        }

        // Outside the battle scene the click handler depends on the mode. In UPGRADE a click opens
        // the upgrade choices directly if the squad has any; otherwise the button shows its
        // max-upgraded image. In every other mode a click opens the info panel. In the battle
        // scene neither the click handler nor the disabled image is set here.
        if (SceneManager.GetActiveScene().name != TG_SceneNames.BATTLESCENE)
        {
            if (selectState == SelectState.UPGRADE)
            {
                if (squadData.SquadUpgradeChoiceData.Count > 0)
                {
                    squadButtonList[buttonIndex]._mouseClickAction = (a, b) =>
                    {
                        ShowUpgradePanel(uniqueID);
                    };
                    squadButtonList[buttonIndex].HideDisabledImage();
                }
                else
                {
                    squadButtonList[buttonIndex].ShowMaxUpgradedImage();
                }
            }
            else
            {
                // The handler reads squadButtonList[buttonIndex] at click time; this is the same
                // pooled button, because the pool only grows.
                squadButtonList[buttonIndex]._mouseClickAction = (a, b) => { OpenSquadInfoPanel(uniqueID, squadData, modelViewer, squadButtonList[buttonIndex]); };
                squadButtonList[buttonIndex].HideDisabledImage();
            }
        }

        // Hover shows the squad tooltip and leaving hides all tooltips, in every mode and scene.
        squadButtonList[buttonIndex]._mouseEnterAction = (a, b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(squadData); };
        squadButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

        // In UPGRADE a click already opens the upgrade choices, so the info button is the route to
        // the details panel. In BROWSE it is hidden, and in other modes it is left as it was.
        if (selectState == SelectState.BROWSE)
        {
            squadButtonList[buttonIndex].HideInfoButton();
        }
        else if (selectState == SelectState.UPGRADE)
        {
            squadButtonList[buttonIndex].ShowInfoButton(() => { OpenSquadInfoPanel(uniqueID, squadData, modelViewer, squadButtonList[buttonIndex]); });
        }


        return squadButtonList[buttonIndex];
    }

    /// <summary>
    /// Same pooling and mode-based wiring as AssignSquadToButton, but for spells and without a
    /// model viewer.
    /// </summary>
    public TG_ItemInventoryButton AssignSpellToButton(int buttonIndex, TG_SO_SpellData spellData,
        TG_InventoryMiscData invMiscData)
    {
        if (spellButtonList.Count <= buttonIndex)
        {
            var button = Instantiate(spellButtonPrefab, slotPanel.deckGroup).GetComponent<TG_SpellInventoryButton>();
            spellButtonList.Add(button);
        }
        else
        {
            ShowSpellButtonByIndex(buttonIndex);
        }

        spellButtonList[buttonIndex].Init(spellData,invMiscData);
        spellButtonList[buttonIndex].UpdateButtonWithAssignedData();

        string uniqueID = "";
        if (invMiscData != null)
        {
            uniqueID = invMiscData.uniqueID;
        }

        if (SceneManager.GetActiveScene().name != TG_SceneNames.BATTLESCENE)
        {
            if (selectState == SelectState.UPGRADE)
            {
                if (spellData.SpellUpgradeChoiceData.Count > 0)
                {
                    spellButtonList[buttonIndex]._mouseClickAction = (a, b) =>
                    {
                        ShowUpgradePanel(uniqueID);
                    };
                    spellButtonList[buttonIndex].HideDisabledImage();
                }
                else
                {
                    spellButtonList[buttonIndex].ShowMaxUpgradedImage();
                }
            }
            else
            {
                spellButtonList[buttonIndex]._mouseClickAction = (a, b) => { OpenSpellInfoPanel(uniqueID, spellData,spellButtonList[buttonIndex]); };
                spellButtonList[buttonIndex].HideDisabledImage();
            }
        }

        spellButtonList[buttonIndex]._mouseEnterAction = (a, b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(spellData); };
        spellButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

        // The buy action is cleared and its button hidden on every assignment, so a reused button
        // never offers a buy command in the inventory.
        spellButtonList[buttonIndex]._buyButtonClickAction = null;
        spellButtonList[buttonIndex].ItemInventoryUI.buyButton.gameObject.SetActive(false);

        if (selectState == SelectState.BROWSE)
        {
            spellButtonList[buttonIndex].HideInfoButton();
        }
        else if (selectState == SelectState.UPGRADE)
        {
            spellButtonList[buttonIndex].ShowInfoButton(() => { OpenSpellInfoPanel(uniqueID, spellData, spellButtonList[buttonIndex]); });
        }

        return spellButtonList[buttonIndex];
    }

    /// <summary>
    /// Same as AssignSpellToButton for utility cards, including clearing the buy action and hiding
    /// its button.
    /// </summary>
    public TG_ItemInventoryButton AssignUtilityToButton(int buttonIndex, TG_SO_UtilityCardData utilityCardData,
        TG_InventoryMiscData invMiscData)
    {
        if (utilityButtonList.Count <= buttonIndex)
        {
            var button = Instantiate(utilityButtonPrefab, slotPanel.deckGroup).GetComponent<TG_UtilityInventoryButton>();
            utilityButtonList.Add(button);
        }
        else
        {
            ShowUtilityButtonByIndex(buttonIndex);
        }

        utilityButtonList[buttonIndex].Init(utilityCardData, invMiscData);
        utilityButtonList[buttonIndex].UpdateButtonWithAssignedData();

        string uniqueID = "";
        if (invMiscData != null)
        {
            uniqueID = invMiscData.uniqueID;
        }

        if (SceneManager.GetActiveScene().name != TG_SceneNames.BATTLESCENE)
        {
            if (selectState == SelectState.UPGRADE)
            {
                if (utilityCardData.UtilityUpgradeChoiceData.Count > 0)
                {
                    utilityButtonList[buttonIndex]._mouseClickAction = (a, b) =>
                    {
                        ShowUpgradePanel(uniqueID);
                    };
                    utilityButtonList[buttonIndex].HideDisabledImage();
                }
                else
                {
                    utilityButtonList[buttonIndex].ShowMaxUpgradedImage();
                }
            }
            else
            {
                utilityButtonList[buttonIndex]._mouseClickAction = (a, b) => { OpenUtilityInfoPanel(uniqueID, utilityCardData,utilityButtonList[buttonIndex]); };
                utilityButtonList[buttonIndex].HideDisabledImage();
            }
        }

        utilityButtonList[buttonIndex]._mouseEnterAction = (a, b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(utilityCardData); };
        utilityButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };

        utilityButtonList[buttonIndex]._buyButtonClickAction = null;
        utilityButtonList[buttonIndex].ItemInventoryUI.buyButton.gameObject.SetActive(false);

        if (selectState == SelectState.BROWSE)
        {
            utilityButtonList[buttonIndex].HideInfoButton();
        }
        else if (selectState == SelectState.UPGRADE)
        {
            utilityButtonList[buttonIndex].ShowInfoButton(() => { OpenUtilityInfoPanel(uniqueID, utilityCardData, utilityButtonList[buttonIndex]); });
        }

        return utilityButtonList[buttonIndex];
    }

    /// <summary>
    /// Pools relic buttons under the relic group in the same way, but wires only the hover tooltip;
    /// relic buttons get no click handler or info button here, whatever the mode.
    /// </summary>
    public TG_ItemInventoryButton AssignRelicToButton(int buttonIndex, TG_SO_RelicData relicData, TG_InventoryMiscData invMiscData)
    {
        if (relicButtonList.Count <= buttonIndex)
        {
            var button =
                Instantiate(relicButtonPrefab, slotPanel.relicGroup).GetComponent<TG_RelicInventoryButton>();
            relicButtonList.Add(button);
        }
        else
        {
            ShowRelicButtonByIndex(buttonIndex);
        }

        relicButtonList[buttonIndex].Init(relicData, invMiscData);

        relicButtonList[buttonIndex].UpdateButtonWithAssignedData();

        relicButtonList[buttonIndex]._mouseEnterAction = (a, b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicData); };
        relicButtonList[buttonIndex]._mouseExitAction = () => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips(); };
        return relicButtonList[buttonIndex];
    }

    #endregion
}
