/*
 * Shows a detail panel for a squad, spell, utility or relic card and, for the first three kinds,
 * lists the card's upgrade choices as pooled buttons under one shared holder. A ShowBase call
 * opens the panel in DETAIL state. It fills baseDetailInfoUI, places it at leftXPos or centerXPos,
 * and refills the choice buttons. Clicking a choice runs the matching ShowUpgrade method, which
 * fills upgradeDetailInfoUI, shows the arrow, hides the choice list and switches to
 * UPGRADECHOICES. The back button undoes one step at a time. Pooled buttons are created on demand
 * and are only hidden here, never destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_InfoPanel : MonoBehaviour
{
    /// <summary>
    /// DETAIL means only the opened card is shown; UPGRADECHOICES means an upgrade choice was
    /// opened next to it. _Back reads this to decide how far to go back.
    /// </summary>
    public enum State
    {
        DETAIL,
        UPGRADECHOICES
    }

    public State state;

    /// <summary>
    /// Holds the card that was opened, while upgradeDetailInfoUI holds the choice picked from its
    /// list. Each Hide...DetailInfo method switches off the same card kind in both.
    /// </summary>
    public TG_ItemDetailInfoUI baseDetailInfoUI;

    public TG_ItemDetailInfoUI upgradeDetailInfoUI;
    [Header("Unit Model Viewer Manager")] public TG_UnitModelViewerManager unitModelViewerManager;
    [Header("Squad Model Viewer Manager")] public TG_SquadModelViewerManager squadModelViewerManager;

    //List of buttons
    List<TG_SquadInventoryButton> possibleSquadUpgradeButtonList = new List<TG_SquadInventoryButton>();
    /// <summary>
    /// These pools, together with the squad pool above, are indexed by choice position. The Assign
    /// methods add a button only when the index equals the pool's current size.
    /// </summary>
    List<TG_SpellInventoryButton> possibleSpellUpgradeButtonList = new List<TG_SpellInventoryButton>();
    List<TG_UtilityInventoryButton> possibleUtilityUpgradeButtonList = new List<TG_UtilityInventoryButton>();

    //Prefabs
    [Header("Button Prefabs")] public GameObject squadButtonPrefab;
    public GameObject spellButtonPrefab;
    public GameObject utilityButtonPrefab;

    /// <summary>
    /// Wired in Awake, so a click first plays the generic button sound and then runs _Back.
    /// </summary>
    [SerializeField] private Button backButton;

    [Header("Upgrade Info")] [SerializeField]
    private GameObject upgradeChoiceObject;

    [SerializeField] private Transform upgradeChoiceHolderTransform;
    [SerializeField] private GameObject arrowImage;

    /// <summary>
    /// Set only by ShowBaseSquadInfo. HideAllInfoPanel reads it and clears it.
    /// </summary>
    TG_ItemInventoryButton _selectedInventoryButton;

    /// <summary>
    /// Anchored X values for baseDetailInfoUI. The ShowBase methods pick one of them from isCenter
    /// and keep the current Y.
    /// </summary>
    [Header("Base Detail Info Positions")] public float leftXPos;
    public float centerXPos;

    public void Awake()
    {
        backButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        backButton.onClick.AddListener(_Back);
    }

    /// <summary>
    /// Resets state to DETAIL on every open, so a back press after a fresh ShowBase call closes the
    /// whole panel.
    /// </summary>
    public void ShowInfoPanel()
    {
        gameObject.SetActive(true);
        ChangeState(State.DETAIL);
    }

    public void ChangeState(State targetState)
    {
        state = targetState;
    }

    /// <summary>
    /// From UPGRADECHOICES, the state drops to DETAIL first, so the next press closes the panel.
    /// The upgrade detail is then hidden and the choice list that the ShowUpgrade method hid is
    /// shown again.
    /// </summary>
    public void _Back()
    {
        switch (state)
        {
            case State.DETAIL:
                HideAllInfoPanel();
                break;
            case State.UPGRADECHOICES:
                ChangeState(State.DETAIL);
                HideUpgradeInfoPanel();
                ShowUpgradeChoicesPanel();
                break;
        }
    }

    /// <summary>
    /// Besides being hidden, squad choice buttons give up their unit model viewer: the viewer
    /// object is switched off and the button's reference is cleared. Spell and utility buttons are
    /// only hidden.
    /// </summary>
    public void HideAllInfoPanel()
    {
        HideUpgradeInfoPanel();
        squadModelViewerManager.HideAllSquadModelViewer();

        foreach (var squadInventoryButton in possibleSquadUpgradeButtonList)
        {
            if (squadInventoryButton.UnitModelViewer != null)
            {
                squadInventoryButton.UnitModelViewer.gameObject.SetActive(false);
                squadInventoryButton.UnitModelViewer = null;
            }

            squadInventoryButton.gameObject.SetActive(false);
        }

        // Runs after the squad buttons are hidden and before the spell and utility buttons are
        // hidden.
        upgradeDetailInfoUI.DeactivateUnitPreviewButtonModel();

        for (var i = 0; i < possibleSpellUpgradeButtonList.Count; i++)
        {
            HideSpellButtonByIndex(i);
        }

        for (var i = 0; i < possibleUtilityUpgradeButtonList.Count; i++)
        {
            HideUtilityButtonByIndex(i);
        }

        if (_selectedInventoryButton != null)
        {
            // The exact type check means a subclass of TG_SquadInventoryButton would not match
            // here, and only squad buttons get WaitForUIResize.
            if (_selectedInventoryButton.GetType() == typeof(TG_SquadInventoryButton))
            {
                var selectedButtonSquad = (TG_SquadInventoryButton)_selectedInventoryButton;
                selectedButtonSquad.WaitForUIResize();
            }

            _selectedInventoryButton = null;
        }

        // The panel object goes inactive last, after every child it owns has been switched off.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The squad model viewer is paused before it is deactivated. The null check covers an upgrade
    /// detail that never received a squad model.
    /// </summary>
    public void HideUpgradeInfoPanel()
    {
        upgradeDetailInfoUI.gameObject.SetActive(false);

        if (upgradeDetailInfoUI.SquadCardDetailUI.SquadModelViewer != null)
        {
            upgradeDetailInfoUI.SquadCardDetailUI.SquadModelViewer.PauseAnimation();
            upgradeDetailInfoUI.SquadCardDetailUI.SquadModelViewer.gameObject.SetActive(false);
        }

        arrowImage.gameObject.SetActive(false);
    }

    public void ShowUpgradeChoicesPanel()
    {
        upgradeChoiceObject.gameObject.SetActive(true);
    }

    /// <summary>
    /// The ShowUpgrade methods call this so the choice list and the upgrade detail are not shown
    /// together; _Back shows the list again.
    /// </summary>
    public void HideUpgradeChoices()
    {
        upgradeChoiceObject.gameObject.SetActive(false);
    }

    /// <summary>
    /// The three pools share one holder, so a card's choices are listed only after every pooled
    /// button of any kind is hidden; the Assign calls show the ones they refill.
    /// </summary>
    private void HideAllUpgradeButtons()
    {
        for (var i = 0; i < possibleSquadUpgradeButtonList.Count; i++)
            HideSquadButtonByIndex(i);
        for (var i = 0; i < possibleSpellUpgradeButtonList.Count; i++)
            HideSpellButtonByIndex(i);
        for (var i = 0; i < possibleUtilityUpgradeButtonList.Count; i++)
            HideUtilityButtonByIndex(i);
    }

    #region Squad

    /// <summary>
    /// Example: a card with 2 choices and a squad pool of 3. Every pooled button is hidden, then
    /// buttons 0 and 1 are refilled and shown, and button 2 stays hidden. With 4 choices, buttons 0
    /// to 2 are reused and button 3 is instantiated.
    /// </summary>
    public void ShowBaseSquadInfo(TG_SO_SquadData squadData, TG_UnitModelViewer modelViewer,
        TG_SquadInventoryButton selectedInventoryButton,
        bool showUpgradeChoices,
        bool isCenter = true,
        System.Action commandButtonAction = null)
    {
        // Stored so HideAllInfoPanel can reach the inventory button that opened this card.
        _selectedInventoryButton = selectedInventoryButton;

        ShowInfoPanel();

        // The other card kinds and both preview image objects are switched off first, so only the
        // squad card is left in the shared detail UIs.
        HideRelicDetailInfo();
        HideSpellDetailInfo();
        HideUtilityDetailInfo();
        HideAllImages();

        baseDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(true);
        baseDetailInfoUI.SquadCardDetailUI.AssignStats(squadData);
        // Takes a squad model viewer from the manager on every call. HideAllInfoPanel hands all of
        // them back through HideAllSquadModelViewer.
        baseDetailInfoUI.SquadCardDetailUI.AssignSquadDetailModel(squadModelViewerManager.GetFreeSquadModelViewer(),
          squadData);
        //Assign preview model
        baseDetailInfoUI.AssignSquadToPreview(squadData, modelViewer, false);

        //Assign command button
        baseDetailInfoUI.AssignActionToCommandButton(commandButtonAction);


        //Check if center or not
        if (isCenter)
        {
            // anchoredPosition is a Vector2, so the Vector3 is converted implicitly and its z is
            // dropped. Only X changes.
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(centerXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(leftXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }


        // With no choices, or when the caller passes false, only the list object is hidden. Pooled
        // buttons keep whatever active state they had.
        if (squadData.SquadUpgradeChoiceData.Count > 0 && showUpgradeChoices)
        {
            ShowUpgradeChoicesPanel();

            HideAllUpgradeButtons();

            // Indexes are assigned in rising order from 0, which keeps each new button at the end
            // of the pool, at the index being filled.
            for (var i = 0; i < squadData.SquadUpgradeChoiceData.Count; i++)
                AssignSquadToButton(i, squadData.SquadUpgradeChoiceData[i]);

            for (var i = squadData.SquadUpgradeChoiceData.Count; i < possibleSquadUpgradeButtonList.Count; i++)
            {
                HideSquadButtonByIndex(i);
            }
        }
        else
        {
            HideUpgradeChoices();
        }
    }

    /// <summary>
    /// The click handler set in AssignSquadToButton passes no commandButtonAction, so the default
    /// null reaches AssignActionToCommandButton.
    /// </summary>
    public void ShowUpgradeSquadInfo(TG_SO_SquadData squadData, TG_UnitModelViewer modelViewer,
        System.Action commandButtonAction = null)
    {
        ChangeState(State.UPGRADECHOICES);

        upgradeDetailInfoUI.gameObject.SetActive(true);
        upgradeDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(true);

        upgradeDetailInfoUI.SquadCardDetailUI.AssignStats(squadData);
        // Takes a further free squad model viewer. HideUpgradeInfoPanel pauses and deactivates it
        // when the upgrade view is closed.
        upgradeDetailInfoUI.SquadCardDetailUI.AssignSquadDetailModel(squadModelViewerManager.GetFreeSquadModelViewer(),
            squadData);

        //Assign preview model
        upgradeDetailInfoUI.AssignSquadToPreview(squadData, modelViewer, false);

        //Assign command button
        upgradeDetailInfoUI.AssignActionToCommandButton(commandButtonAction);

        arrowImage.gameObject.SetActive(true);
        HideUpgradeChoices();
    }

    /// <summary>
    /// Precondition: buttonIndex is at most the pool size. If it equals the size, one button is
    /// instantiated under the shared holder and added. Anything larger makes the indexer below
    /// throw. A new button skips ShowSquadButtonByIndex, so it is visible only if the prefab is
    /// active.
    /// </summary>
    public TG_ItemInventoryButton AssignSquadToButton(int buttonIndex, TG_SO_SquadData squadData)
    {
        if (possibleSquadUpgradeButtonList.Count <= buttonIndex)
        {
            var squadButton = Instantiate(squadButtonPrefab, upgradeChoiceHolderTransform)
                .GetComponent<TG_SquadInventoryButton>();
            possibleSquadUpgradeButtonList.Add(squadButton);
        }
        else
        {
            ShowSquadButtonByIndex(buttonIndex);
        }

        //Unit Model Viewer
        var availableModelViewer = unitModelViewerManager.GetFreeModelViewer();
        possibleSquadUpgradeButtonList[buttonIndex].Init(squadData, null, availableModelViewer, true);

        possibleSquadUpgradeButtonList[buttonIndex].UpdateButtonWithAssignedData();

        // Each handler replaces the previous one and captures this call's data and viewer, so a
        // reused button opens its latest choice. The x and y arguments are ignored.
        possibleSquadUpgradeButtonList[buttonIndex]._mouseClickAction = (x, y) => ShowUpgradeSquadInfo(squadData, availableModelViewer);

        possibleSquadUpgradeButtonList[buttonIndex]._mouseEnterAction =
            (x, y) => MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(squadData, false);
        possibleSquadUpgradeButtonList[buttonIndex]._mouseExitAction =
            () => MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        return possibleSquadUpgradeButtonList[buttonIndex];
    }

    /// <summary>
    /// Switches off both the base and the upgrade squad detail, since either may be showing.
    /// </summary>
    public void HideSquadDetailInfo()
    {
        baseDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
        upgradeDetailInfoUI.SquadCardDetailUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// An index past the pool size is ignored rather than throwing.
    /// </summary>
    public void ShowSquadButtonByIndex(int index)
    {
        if (possibleSquadUpgradeButtonList.Count > index)
        {
            possibleSquadUpgradeButtonList[index].gameObject.SetActive(true);
        }
    }

    public void HideSquadButtonByIndex(int index)
    {
        if (possibleSquadUpgradeButtonList.Count > index)
        {
            possibleSquadUpgradeButtonList[index].gameObject.SetActive(false);
        }
    }

    #endregion

    #region Spells

    /// <summary>
    /// Follows the same flow as ShowBaseSquadInfo but with no model viewers and without setting
    /// _selectedInventoryButton. The preview comes from AssignSpellToPreview.
    /// </summary>
    public void ShowBaseSpellInfo(TG_SO_SpellData spellData, bool showUpgradeChoices, bool isCenter = true,
        System.Action commandButtonAction = null)
    {
        ShowInfoPanel();
        HideSquadDetailInfo();
        HideUtilityDetailInfo();
        HideRelicDetailInfo();
        HideAllImages();

        baseDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(true);
        baseDetailInfoUI.SpellCardDetailUI.AssignStats(spellData);

        //Assign command button
        baseDetailInfoUI.AssignActionToCommandButton(commandButtonAction);

        //Assign preview image/2d/3d model
        baseDetailInfoUI.AssignSpellToPreview(spellData);

        //Check if center or not
        if (isCenter)
        {
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(centerXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(leftXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // Example: 1 choice with a spell pool of 3 reuses button 0 and leaves buttons 1 and 2
        // hidden.
        if (spellData.SpellUpgradeChoiceData.Count > 0 && showUpgradeChoices)
        {
            ShowUpgradeChoicesPanel();

            HideAllUpgradeButtons();

            for (var i = 0; i < spellData.SpellUpgradeChoiceData.Count; i++)
                AssignSpellToButton(i, spellData.SpellUpgradeChoiceData[i]);

            for (var i = spellData.SpellUpgradeChoiceData.Count; i < possibleSpellUpgradeButtonList.Count; i++)
            {
                HideSpellButtonByIndex(i);
            }
        }
        else
        {
            HideUpgradeChoices();
        }
    }

    /// <summary>
    /// Reached from a spell choice button's click. As with squads, the command button receives the
    /// default null.
    /// </summary>
    public void ShowUpgradeSpellInfo(TG_SO_SpellData spellData, System.Action commandButtonAction = null)
    {
        ChangeState(State.UPGRADECHOICES);

        upgradeDetailInfoUI.gameObject.SetActive(true);
        upgradeDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(true);

        upgradeDetailInfoUI.SpellCardDetailUI.AssignStats(spellData);

        //Assign preview image/2d/3d model
        upgradeDetailInfoUI.AssignSpellToPreview(spellData);

        //Assign command button
        upgradeDetailInfoUI.AssignActionToCommandButton(commandButtonAction);

        arrowImage.gameObject.SetActive(true);
        HideUpgradeChoices();
    }

    /// <summary>
    /// Uses the same growth rule as AssignSquadToButton: buttonIndex must not exceed the pool size.
    /// No model viewer is involved.
    /// </summary>
    public TG_ItemInventoryButton AssignSpellToButton(int buttonIndex, TG_SO_SpellData spellData)
    {
        if (possibleSpellUpgradeButtonList.Count <= buttonIndex)
        {
            var spellButton = Instantiate(spellButtonPrefab, upgradeChoiceHolderTransform)
                .GetComponent<TG_SpellInventoryButton>();
            possibleSpellUpgradeButtonList.Add(spellButton);
        }
        else
        {
            ShowSpellButtonByIndex(buttonIndex);
        }

        possibleSpellUpgradeButtonList[buttonIndex].Init(spellData);

        possibleSpellUpgradeButtonList[buttonIndex].UpdateButtonWithAssignedData();

        // Replaces any earlier click handler. Opening the upgrade view also hides the choice list
        // through ShowUpgradeSpellInfo.
        possibleSpellUpgradeButtonList[buttonIndex]._mouseClickAction = (x, y) => ShowUpgradeSpellInfo(spellData);

        possibleSpellUpgradeButtonList[buttonIndex]._mouseEnterAction =
            (x, y) => MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(spellData, false);
        possibleSpellUpgradeButtonList[buttonIndex]._mouseExitAction =
            () => MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        return possibleSpellUpgradeButtonList[buttonIndex];
    }

    /// <summary>
    /// Clears the spell detail in both detail UIs.
    /// </summary>
    public void HideSpellDetailInfo()
    {
        baseDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
        upgradeDetailInfoUI.SpellCardDetailUI.gameObject.SetActive(false);
    }

    public void ShowSpellButtonByIndex(int index)
    {
        if (possibleSpellUpgradeButtonList.Count > index)
        {
            possibleSpellUpgradeButtonList[index].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// An index past the pool size is ignored, which lets HideAllUpgradeButtons and
    /// HideAllInfoPanel loop over counts without extra checks.
    /// </summary>
    public void HideSpellButtonByIndex(int index)
    {
        if (possibleSpellUpgradeButtonList.Count > index)
        {
            possibleSpellUpgradeButtonList[index].gameObject.SetActive(false);
        }
    }

    #endregion

    #region Utility

    /// <summary>
    /// Mirrors ShowBaseSpellInfo for utility cards, hiding the other three kinds first and filling
    /// the utility choice pool.
    /// </summary>
    public void ShowBaseUtilityInfo(TG_SO_UtilityCardData utilityCardData, bool showUpgradeChoices, bool isCenter = true,
        System.Action commandButtonAction = null)
    {
        ShowInfoPanel();
        HideSquadDetailInfo();
        HideSpellDetailInfo();
        HideRelicDetailInfo();
        HideAllImages();

        baseDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(true);
        baseDetailInfoUI.UtilityCardDetailUI.AssignStats(utilityCardData);

        //Assign command button
        baseDetailInfoUI.AssignActionToCommandButton(commandButtonAction);

        //Assign preview image/2d/3d model
        baseDetailInfoUI.AssignUtilityToPreview(utilityCardData);

        //Check if center or not
        if (isCenter)
        {
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(centerXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(leftXPos, baseDetailInfoUI.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // An empty UtilityUpgradeChoiceData list takes the else branch even when
        // showUpgradeChoices is true.
        if (utilityCardData.UtilityUpgradeChoiceData.Count > 0 && showUpgradeChoices)
        {
            ShowUpgradeChoicesPanel();

            HideAllUpgradeButtons();

            for (var i = 0; i < utilityCardData.UtilityUpgradeChoiceData.Count; i++)
                AssignUtilityToButton(i, utilityCardData.UtilityUpgradeChoiceData[i]);

            for (var i = utilityCardData.UtilityUpgradeChoiceData.Count; i < possibleUtilityUpgradeButtonList.Count; i++)
            {
                HideUtilityButtonByIndex(i);
            }
        }
        else
        {
            HideUpgradeChoices();
        }
    }

    /// <summary>
    /// Fills upgradeDetailInfoUI with the chosen utility card and switches to UPGRADECHOICES, so
    /// the next back press returns to the list.
    /// </summary>
    public void ShowUpgradeUtilityInfo(TG_SO_UtilityCardData utilityData, System.Action commandButtonAction = null)
    {
        ChangeState(State.UPGRADECHOICES);

        upgradeDetailInfoUI.gameObject.SetActive(true);
        upgradeDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(true);

        upgradeDetailInfoUI.UtilityCardDetailUI.AssignStats(utilityData);

        //Assign preview image/2d/3d model
        upgradeDetailInfoUI.AssignUtilityToPreview(utilityData);

        //Assign command button
        upgradeDetailInfoUI.AssignActionToCommandButton(commandButtonAction);

        arrowImage.gameObject.SetActive(true);
        HideUpgradeChoices();
    }

    /// <summary>
    /// Grows the utility pool by one when buttonIndex equals its size; otherwise it reshows and
    /// refills the pooled button.
    /// </summary>
    public TG_ItemInventoryButton AssignUtilityToButton(int buttonIndex, TG_SO_UtilityCardData utilityCardData)
    {
        if (possibleUtilityUpgradeButtonList.Count <= buttonIndex)
        {
            var utilityButton = Instantiate(utilityButtonPrefab, upgradeChoiceHolderTransform)
                .GetComponent<TG_UtilityInventoryButton>();
            possibleUtilityUpgradeButtonList.Add(utilityButton);
        }
        else
        {
            ShowUtilityButtonByIndex(buttonIndex);
        }

        possibleUtilityUpgradeButtonList[buttonIndex].Init(utilityCardData, null);

        possibleUtilityUpgradeButtonList[buttonIndex].UpdateButtonWithAssignedData();

        // Captures this call's card, so the button keeps opening it until it is reassigned.
        possibleUtilityUpgradeButtonList[buttonIndex]._mouseClickAction =
            (x, y) => ShowUpgradeUtilityInfo(utilityCardData);

        possibleUtilityUpgradeButtonList[buttonIndex]._mouseEnterAction =
            (x, y) => MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(utilityCardData, false);
        possibleUtilityUpgradeButtonList[buttonIndex]._mouseExitAction =
            () => MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();

        return possibleUtilityUpgradeButtonList[buttonIndex];
    }

    /// <summary>
    /// Clears the utility detail in both detail UIs.
    /// </summary>
    public void HideUtilityDetailInfo()
    {
        baseDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
        upgradeDetailInfoUI.UtilityCardDetailUI.gameObject.SetActive(false);
    }

    public void ShowUtilityButtonByIndex(int index)
    {
        if (possibleUtilityUpgradeButtonList.Count > index)
        {
            possibleUtilityUpgradeButtonList[index].gameObject.SetActive(true);
        }
    }

    public void HideUtilityButtonByIndex(int index)
    {
        if (possibleUtilityUpgradeButtonList.Count > index)
        {
            possibleUtilityUpgradeButtonList[index].gameObject.SetActive(false);
        }
    }

    #endregion

    #region Relic

    /// <summary>
    /// Sets no command button, preview, position or upgrade list. The base detail keeps the
    /// anchored X of the last card shown, and the choice list keeps its last visibility.
    /// </summary>
    public void ShowRelicInfo(TG_SO_RelicData relicdata)
    {
        ShowInfoPanel();
        HideSquadDetailInfo();
        HideSpellDetailInfo();
        HideUtilityDetailInfo();
        HideAllImages();

        baseDetailInfoUI.RelicCardDetailUI.gameObject.SetActive(true);
        baseDetailInfoUI.RelicCardDetailUI.AssignStats(relicdata);
    }

    /// <summary>
    /// Clears the relic detail in both detail UIs, although only the base one is ever filled here.
    /// </summary>
    public void HideRelicDetailInfo()
    {
        baseDetailInfoUI.RelicCardDetailUI.gameObject.SetActive(false);
        upgradeDetailInfoUI.RelicCardDetailUI.gameObject.SetActive(false);
    }

    #endregion
    /// <summary>
    /// Runs at the start of each ShowBase method and ShowRelicInfo, so no preview image from a
    /// previous card is left on before the new card is filled.
    /// </summary>
    public void HideAllImages()
    {
        //Image/2d
        baseDetailInfoUI.RawImageObject.gameObject.SetActive(false);
        baseDetailInfoUI.NormalImageObject.gameObject.SetActive(false);

        //Image/2d
        upgradeDetailInfoUI.RawImageObject.gameObject.SetActive(false);
        upgradeDetailInfoUI.NormalImageObject.gameObject.SetActive(false);
    }
}
