/*
 * Runs the card and relic draft screen: a caller opens it with ShowDraftingUI and passes a list of
 * offers to StartCardDrafting or StartRelicDrafting. Coroutines then fill buttons held in per-kind
 * pool lists, reusing buttons from earlier drafts and hiding the ones left over. Picking a card,
 * either by clicking it or through the info panel's DRAFT command, sets chosenCardData and runs
 * GetChosenItem. GetChosenItem derives a seed from currentRandomSeed and hands the card to
 * AddSquad, AddSpell or AddUtility. Those write the card to the save data, then either end the
 * draft on the world map or start a discard first when the deck is full. Skipping pays out
 * potentialSoulReward, if there is one, and ends the draft.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class TG_DraftingUI : MonoBehaviour
{
    [Header("Database Ref")]
    [SerializeField] private TG_SO_SquadDatabase squadDatabase;

    [Header("UI Ref")]
    [SerializeField] private TG_InfoPanel infoPanel;
    /// <summary>
    /// One prefab per card kind; each is instantiated under cardHolderRectTransform only when the
    /// matching pool list below has no button at the index needed.
    /// </summary>
    [SerializeField] private GameObject squadInventoryCardPrefab;
    [SerializeField] private GameObject spellInventoryCardPrefab;
    [SerializeField] private GameObject utilityInventoryCardPrefab;
    [SerializeField] private GameObject relicInventoryCardPrefab;
    [SerializeField] private RectTransform cardHolderRectTransform;
    /// <summary>
    /// Gives each named squad card a model viewer at spawn time; HideDraftingUI hides all of these
    /// viewers again.
    /// </summary>
    [SerializeField] private TG_UnitModelViewerManager unitModelViewerManager;
    [SerializeField] private Text titleText;
    [SerializeField] private Button skipButton;
    public Canvas canvasMain;

    [Header("Card List")]
    [SerializeField, ReadOnly]
    private List<TG_SquadInventoryButton> squadDraftingCardUiList = new List<TG_SquadInventoryButton>();
    [SerializeField, ReadOnly]
    private List<TG_SpellInventoryButton> spellDraftingCardUiList = new List<TG_SpellInventoryButton>();
    [SerializeField, ReadOnly]
    private List<TG_UtilityInventoryButton> utilityDraftingCardUiList = new List<TG_UtilityInventoryButton>();
    [SerializeField, ReadOnly]
    private List<TG_RelicInventoryButton> relicDraftingCardUiList = new List<TG_RelicInventoryButton>();
    [SerializeField, ReadOnly]
    private List<TG_ItemInventoryButton> draftingCardUiList = new List<TG_ItemInventoryButton>();

    [Header("State")]
    public DraftingState draftingState = DraftingState.PICK;

    [Header("Temps")]
    private string newDraftedSquadID = null;
    private string newDraftedSpellID = null;
    private string newDraftedUtilityID = null;
    private string newDraftedRelicID = null;
    /// <summary>
    /// The card picked in the current draft, set by a card click or by OnDraftingInfoButtonClicked.
    /// GetChosenItem reads it, so it must be set before that runs.
    /// </summary>
    private TG_SO_CardData chosenCardData;

    [Header("Vfx")]
    [SerializeField] private TG_CardDraftingVfx m_CardDraftingVfx;

    [Header("Others")]
    [SerializeField] private TG_SO_RelicPersistents m_RelicPersistents;

    /// <summary>
    /// Callback that ExecuteAfterDraftingAction runs once and then clears.
    /// </summary>
    public Action AfterDraftingAction;

    /// <summary>
    /// Souls granted by the skip button. The value stays set across drafts until
    /// ResetSoulRewardIfSkipped or a new SetSoulRewardIfSkipped call.
    /// </summary>
    private int potentialSoulReward;

    [SerializeField]
    private bool forceDraft = false;

    /// <summary>
    /// Seed for GetChosenItem. It stays -1 until SetRandomSeed is called, and the same seed always
    /// yields the same derived value.
    /// </summary>
    private int currentRandomSeed = -1;

    public enum DraftingState
    {
        PICK = 0,
        REPLACE = 1,
        UPGRADE = 2,
    }

    private void Start()
    {
        // Two listeners on one click, invoked in the order they were added: the button sound
        // first, then SkipButtonDown.
        skipButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        skipButton.onClick.AddListener(SkipButtonDown);
    }

    public void SetRandomSeed(int randomSeed)
    {
        currentRandomSeed = randomSeed;
    }

    public void SetSoulRewardIfSkipped(int soulReward)
    {
        potentialSoulReward = soulReward;
    }

    public void ResetSoulRewardIfSkipped()
    {
        potentialSoulReward = 0;
    }

    public void AssignAfterDraftingAction(Action action)
    {
        // Replaces any callback assigned earlier rather than adding to it.
        AfterDraftingAction = action;
    }

    public void ExecuteAfterDraftingAction()
    {
        if (AfterDraftingAction != null)
        {
            AfterDraftingAction();
            // Cleared after running, so a second call does nothing until a new action is assigned.
            AfterDraftingAction = null;
        }
    }

    public void AddSquad(TG_SO_SquadData squadData, int randomSeed)
    {
        newDraftedSquadID = squadData.CardID;

        //Discard
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSquad(squadData, randomSeed);

            MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();
        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSquad(squadData, randomSeed);

            // FinishDrafting is queued on the world map as the after-discard callback instead of
            // being called here.
            MyTools_GenericSingleton<TG_WorldMap>.Instance.AssignAfterDiscardingAction(MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting);
            MyTools_GenericSingleton<TG_WorldMap>.Instance.StartSquadDiscard();
        }
    }

    public void AddSpell(TG_SO_SpellData spellData, int randomSeed)
    {
        newDraftedSpellID = spellData.CardID;

        //Discard
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSpell(spellData, randomSeed);

            MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();

        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSpell(spellData, randomSeed);

            MyTools_GenericSingleton<TG_WorldMap>.Instance.AssignAfterDiscardingAction(MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting);
            MyTools_GenericSingleton<TG_WorldMap>.Instance.StartSpellDiscard();
        }
    }

    public void AddUtility(TG_SO_UtilityCardData utilityData, int randomSeed)
    {
        newDraftedUtilityID = utilityData.CardID;

        //Discard
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetDeckCardAmount() < MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.STARTING_MAX_INVENTORY_DECK)
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddUtility(utilityData, randomSeed);

            MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();
        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddUtility(utilityData, randomSeed);

            MyTools_GenericSingleton<TG_WorldMap>.Instance.AssignAfterDiscardingAction(MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting);
            MyTools_GenericSingleton<TG_WorldMap>.Instance.StartUtilityDiscard();
        }
    }

    public void AddRelic(TG_SO_RelicData relicData)
    {
        // Relics skip the deck limit: the relic is saved, the draft is finished, and only then is
        // it added to m_RelicPersistents.
        newDraftedRelicID = relicData.RelicID;

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddRelic(relicData);
        MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();

        m_RelicPersistents.AddRelic(relicData);
    }

    public void OnDraftingInfoButtonClicked(int cardIndex, TG_SO_CardData cardToAdd)
    {
        // Only the PICK state responds; REPLACE, UPGRADE and any other value do nothing.
        switch (draftingState)
        {
            case DraftingState.PICK:
                {
                    // Exact type checks, so a subclass of any of these card types matches none of
                    // them and nothing is stored or shown.
                    if (cardToAdd.GetType() == typeof(TG_SO_SquadData))
                    {
                        // Stored now so that the panel's DRAFT command, which later calls
                        // GetChosenItem, adds this card.
                        chosenCardData = cardToAdd;
                        ShowSquadInfo(cardIndex, (TG_SO_SquadData)cardToAdd);
                    }

                    if (cardToAdd.GetType() == typeof(TG_SO_SpellData))
                    {
                        chosenCardData = cardToAdd;
                        ShowSpellInfo((TG_SO_SpellData)cardToAdd);
                    }

                    if (cardToAdd.GetType() == typeof(TG_SO_UtilityCardData))
                    {
                        chosenCardData = cardToAdd;
                        ShowUtilityInfo((TG_SO_UtilityCardData)cardToAdd);
                    }
                }
                break;
            case DraftingState.REPLACE:
            case DraftingState.UPGRADE:
            default:
                break;

        }

    }

    private void ShowSquadInfo(int cardIndex, TG_SO_SquadData squadData)
    {
        // cardIndex is the per-kind squad index, not the position in the offer list, so it selects
        // the squad button whose model viewer the panel shows.
        var squadInventoryButton = squadDraftingCardUiList[cardIndex];

        // Handed to the info panel as its command action. It plays the effect at the origin at
        // double scale, whereas a direct card click plays it at the card's position at unit scale.
        Action action = delegate ()
        {
            GetChosenItem();
            m_CardDraftingVfx.PlayDraftCardVfx(Vector3.zero, new Vector3(2, 2, 2), Vector3.zero, 1, null);
        };

        infoPanel.ShowBaseSquadInfo(squadData, squadInventoryButton.UnitModelViewer, squadInventoryButton, false, true, action);
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("DRAFT");
    }

    private void ShowSpellInfo(TG_SO_SpellData spellData)
    {
        // Unlike squads, the spell panel gets no model viewer or button, only the data and the
        // same draft action.
        Action action = delegate ()
        {
            GetChosenItem();
            m_CardDraftingVfx.PlayDraftCardVfx(Vector3.zero, new Vector3(2, 2, 2), Vector3.zero, 1, null);
        };

        infoPanel.ShowBaseSpellInfo(spellData, false, true, action);
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("DRAFT");
    }

    private void ShowUtilityInfo(TG_SO_UtilityCardData utilityCardata)
    {
        Action action = delegate ()
        {
            GetChosenItem();
            m_CardDraftingVfx.PlayDraftCardVfx(Vector3.zero, new Vector3(2, 2, 2), Vector3.zero, 1, null);
        };

        infoPanel.ShowBaseUtilityInfo(utilityCardata, false, true, action);
        infoPanel.baseDetailInfoUI.ChangeCommandButtonText("DRAFT");
    }

    private void GetChosenItem()
    {
        // The global Unity random state is saved and restored around the seeded draw, so other
        // code using UnityEngine.Random keeps its own sequence.
        var oldRandState = UnityEngine.Random.state;
        UnityEngine.Random.InitState(currentRandomSeed);
        // Int Range excludes the upper bound, giving 0 to 999; the same currentRandomSeed gives
        // the same value on every pick.
        int randomSeed = UnityEngine.Random.Range(0, 1000);
        UnityEngine.Random.state = oldRandState;

        // The panel is hidden before the card is added and the draft either finishes or a discard
        // starts.
        infoPanel.HideAllInfoPanel();

        // Separate ifs on the exact type: at most one matches for these three kinds, and for any
        // other type nothing is added.
        if (chosenCardData.GetType() == typeof(TG_SO_SquadData))
        {
            AddSquad((TG_SO_SquadData)chosenCardData, randomSeed);
        }

        if (chosenCardData.GetType() == typeof(TG_SO_SpellData))
        {
            AddSpell((TG_SO_SpellData)chosenCardData, randomSeed);
        }

        if (chosenCardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            AddUtility((TG_SO_UtilityCardData)chosenCardData, randomSeed);
        }
    }

    private void SkipButtonDown()
    {
        // A zero or negative reward grants nothing; the draft ends either way.
        if (potentialSoulReward > 0)
        {
            MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsFlat(potentialSoulReward, false, false);
        }

        MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishDrafting();
    }

    public void StartCardDrafting(List<TG_SO_CardData> cardDataList)
    {
        // Call ShowDraftingUI first, because forceDraft is read here to set the skip button. The
        // cards appear only after the spawn coroutine's delay.
        draftingState = DraftingState.PICK;

        SpawnCards(cardDataList);

        if (forceDraft == true)
        {
            skipButton.gameObject.SetActive(false);
        }
        else
        {
            skipButton.gameObject.SetActive(true);
        }
    }

    public void StartRelicDrafting(List<TG_SO_RelicData> relicDataList)
    {
        draftingState = DraftingState.PICK;

        SpawnRelic(relicDataList);

        if (forceDraft == true)
        {
            skipButton.gameObject.SetActive(false);
        }
        else
        {
            skipButton.gameObject.SetActive(true);
        }
    }

    public void SpawnRelic(List<TG_SO_RelicData> draftRelicDataList)
    {
        // Returns at once; the relic buttons appear only after the coroutine's 0.3 s wait.
        StartCoroutine(DoSpawnRelic(draftRelicDataList));
    }

    private IEnumerator DoSpawnRelic(List<TG_SO_RelicData> draftRelicDataList)
    {
        // WaitForSeconds uses scaled time, so the delay stretches or stops with Time.timeScale.
        yield return new WaitForSeconds(0.3f);

        int draftCount = draftRelicDataList.Count;

        cardHolderRectTransform.gameObject.SetActive(true);

        for (int i = 0; i < draftCount; i++)
        {
            int relicDraftIndex = i;
            TG_SO_RelicData relicData = draftRelicDataList[relicDraftIndex];

            // The pool grows by one button when none exists at this index; otherwise the existing
            // button is reused.
            if (relicDraftingCardUiList.Count <= relicDraftIndex)
            {
                GameObject prefabObj = Instantiate(relicInventoryCardPrefab, cardHolderRectTransform, false);
                TG_RelicInventoryButton relicDraftButton = prefabObj.GetComponent<TG_RelicInventoryButton>();

                relicDraftButton.SetIndex(relicDraftIndex);
                // Relic handlers capture relicData and are reassigned with = on every draft, so a
                // reused button acts on this draft's relic.
                relicDraftButton._mouseClickAction = delegate (int a, TG_SO_RelicData b)
                {
                    //Choose Item to draft
                    AddRelic(relicData);

                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                };
                relicDraftButton._mouseEnterAction = (int a, TG_SO_RelicData b) =>
                { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicData, false); };
                relicDraftButton._mouseExitAction = delegate ()
                {
                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                };

                relicDraftingCardUiList.Add(relicDraftButton);
            }
            else
            {
                // Reused buttons were hidden by ClearCards, so they are shown again and their
                // handlers replaced.
                relicDraftingCardUiList[relicDraftIndex].gameObject.SetActive(true);
                relicDraftingCardUiList[relicDraftIndex].SetIndex(relicDraftIndex);
                relicDraftingCardUiList[relicDraftIndex]._mouseClickAction = delegate (int a, TG_SO_RelicData b)
                {
                    //Choose Item to draft
                    AddRelic(relicData);

                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                };
                relicDraftingCardUiList[relicDraftIndex]._mouseEnterAction = (int a, TG_SO_RelicData b) =>
                { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipRelic(relicData, false); };
                relicDraftingCardUiList[relicDraftIndex]._mouseExitAction = delegate ()
                {
                    MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                };
            }

            // Init runs for new and reused buttons alike, after their handlers are set.
            relicDraftingCardUiList[relicDraftIndex].Init(relicData, null);
            relicDraftingCardUiList[relicDraftIndex].UpdateButtonWithAssignedData();
            draftingCardUiList.Add(relicDraftingCardUiList[relicDraftIndex]);
        }
    }

    public void SpawnCards(List<TG_SO_CardData> draftTempDataList)
    {
        StartCoroutine(DoSpawnCards(draftTempDataList));
    }

    private IEnumerator DoSpawnCards(List<TG_SO_CardData> draftTempDataList)
    {
        GameObject prefabObj;

        // The counters give each card its index within its own kind. For offers [squad, spell,
        // squad], the squads get 0 and 1 and the spell gets 0, so each kind fills its pool from
        // the front.
        int squadCounter = 0;
        int spellCounter = 0;
        int utilityCounter = 0;

        yield return new WaitForSeconds(0.3f);

        int draftCount = draftTempDataList.Count;

        cardHolderRectTransform.gameObject.SetActive(true);

        for (int i = 0; i < draftCount; i++)
        {
            if (draftTempDataList[i].GetType() == typeof(TG_SO_SquadData))
            {
                TG_SO_SquadData squadData = (TG_SO_SquadData)draftTempDataList[i];
                // Copied into a local so the info button's closure keeps this index.
                int squadDraftIndex = squadCounter;

                if (squadDraftingCardUiList.Count <= squadDraftIndex)
                {
                    prefabObj = Instantiate(squadInventoryCardPrefab, cardHolderRectTransform, false);
                    TG_SquadInventoryButton squadDraftButton = prefabObj.GetComponent<TG_SquadInventoryButton>();
                    squadDraftButton.SetIndex(squadDraftIndex);
                    // Handlers are attached only when a button is first made, so they read the
                    // card the button holds now, not the one of its first draft.
                    squadDraftButton._mouseEnterAction += (int a, TG_SO_SquadData b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSquad(b, false, null); };
                    squadDraftButton._mouseExitAction += delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    // Assigned with =, while the hover handlers use +=. The click stores the
                    // clicked card, adds it, and plays the effect at this button's position.
                    squadDraftButton._mouseClickAction = delegate (int a, TG_SO_SquadData b)
                    {
                        chosenCardData = b;

                        GetChosenItem();
                        m_CardDraftingVfx.PlayDraftCardVfx(squadDraftButton.transform.position, Vector3.one, Vector3.zero, 1, null);
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    // The info button reports this button's current squad data along with its
                    // per-kind index, which matches its pool position.
                    squadDraftButton.ShowInfoButton(delegate ()
                    {
                        OnDraftingInfoButtonClicked(squadDraftIndex, squadDraftButton.AssignedSquadData);
                    });

                    squadDraftingCardUiList.Add(squadDraftButton);
                }
                else
                {
                    // A reused button is only shown again here; the handlers it got at creation
                    // stay in place.
                    squadDraftingCardUiList[squadDraftIndex].gameObject.SetActive(true);
                }

                Sprite icon = squadData.CardIcon;
                string unitName = squadData.CardName;

                // A model viewer is taken and the button filled only when the squad has a name.
                if (unitName != null)
                {
                    TG_UnitModelViewer sampleUnitModelViewer = unitModelViewerManager.GetFreeModelViewer();
                    squadDraftingCardUiList[squadDraftIndex].Init(squadData, null, sampleUnitModelViewer, true);
                    squadDraftingCardUiList[squadDraftIndex].UpdateButtonWithAssignedData();
                }

                // Added to the draft list even when the name is null.
                draftingCardUiList.Add(squadDraftingCardUiList[squadDraftIndex]);
                squadCounter++;
            }
            else if (draftTempDataList[i].GetType() == typeof(TG_SO_SpellData))
            {
                TG_SO_SpellData spellData = (TG_SO_SpellData)draftTempDataList[i];
                int spellDraftIndex = spellCounter;

                if (spellDraftingCardUiList.Count <= spellDraftIndex)
                {
                    prefabObj = Instantiate(spellInventoryCardPrefab, cardHolderRectTransform, false);
                    TG_SpellInventoryButton spellDraftButton = prefabObj.GetComponent<TG_SpellInventoryButton>();
                    spellDraftButton.SetIndex(spellDraftIndex);
                    spellDraftButton._mouseEnterAction += (int a, TG_SO_SpellData b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipSpell(b, false); };
                    spellDraftButton._mouseExitAction += delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    spellDraftButton._mouseClickAction = delegate (int a, TG_SO_SpellData b)
                    {
                        chosenCardData = b;

                        GetChosenItem();
                        m_CardDraftingVfx.PlayDraftCardVfx(spellDraftButton.transform.position, Vector3.one, Vector3.zero, 1, null);
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    spellDraftButton.ShowInfoButton(delegate ()
                    {
                        OnDraftingInfoButtonClicked(spellDraftIndex, spellDraftButton.AssignedSpellData);
                    });

                    spellDraftingCardUiList.Add(spellDraftButton);
                }
                else
                {
                    spellDraftingCardUiList[spellDraftIndex].gameObject.SetActive(true);
                }

                // Unlike squads, spell and utility buttons are always filled.
                spellDraftingCardUiList[spellDraftIndex].Init(spellData, null);
                spellDraftingCardUiList[spellDraftIndex].UpdateButtonWithAssignedData();
                draftingCardUiList.Add(spellDraftingCardUiList[spellDraftIndex]);

                spellCounter++;
            }
            else if (draftTempDataList[i].GetType() == typeof(TG_SO_UtilityCardData))
            {
                TG_SO_UtilityCardData utilityCardData = (TG_SO_UtilityCardData)draftTempDataList[i];
                int utilityDraftIndex = utilityCounter;

                if (utilityDraftingCardUiList.Count <= utilityDraftIndex)
                {
                    prefabObj = Instantiate(utilityInventoryCardPrefab, cardHolderRectTransform, false);
                    TG_UtilityInventoryButton utilityDraftButton = prefabObj.GetComponent<TG_UtilityInventoryButton>();
                    utilityDraftButton.SetIndex(utilityDraftIndex);
                    utilityDraftButton._mouseEnterAction += (int a, TG_SO_UtilityCardData b) => { MyTools_GenericSingleton<TG_TooltipManager>.Instance.ShowTooltipUtility(b, false); };
                    utilityDraftButton._mouseExitAction += delegate ()
                    {
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    utilityDraftButton._mouseClickAction = delegate (int a, TG_SO_UtilityCardData b)
                    {
                        chosenCardData = b;

                        GetChosenItem();
                        m_CardDraftingVfx.PlayDraftCardVfx(utilityDraftButton.transform.position, Vector3.one, Vector3.zero, 1, null);
                        MyTools_GenericSingleton<TG_TooltipManager>.Instance.HideTooltips();
                    };
                    utilityDraftButton.ShowInfoButton(delegate ()
                    {
                        OnDraftingInfoButtonClicked(utilityDraftIndex, utilityDraftButton.AssignedUtilityData);
                    });

                    utilityDraftingCardUiList.Add(utilityDraftButton);
                }
                else
                {
                    utilityDraftingCardUiList[utilityDraftIndex].gameObject.SetActive(true);
                }

                utilityDraftingCardUiList[utilityDraftIndex].Init(utilityCardData, null);
                utilityDraftingCardUiList[utilityDraftIndex].UpdateButtonWithAssignedData();
                draftingCardUiList.Add(utilityDraftingCardUiList[utilityDraftIndex]);

                utilityCounter++;
            }
        }

        // Buttons used in this draft are reset to unit scale, but only those whose own active flag
        // is set.
        for (int i = 0; i < squadCounter; i++)
        {
            if (squadDraftingCardUiList[i].gameObject.activeSelf == true)
            {
                squadDraftingCardUiList[i].GetComponent<RectTransform>().localScale = Vector3.one;
            }
        }
        // Buttons past the count used in this draft stay pooled but hidden: with 3 pooled squad
        // buttons and 1 squad offered, buttons 1 and 2 are hidden.
        for (int i = squadCounter; i < squadDraftingCardUiList.Count; i++)
        {
            squadDraftingCardUiList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < spellCounter; i++)
        {
            if (spellDraftingCardUiList[i].gameObject.activeSelf == true)
            {
                spellDraftingCardUiList[i].GetComponent<RectTransform>().localScale = Vector3.one;
            }
        }
        for (int i = spellCounter; i < spellDraftingCardUiList.Count; i++)
        {
            spellDraftingCardUiList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < utilityCounter; i++)
        {
            if (utilityDraftingCardUiList[i].gameObject.activeSelf == true)
            {
                utilityDraftingCardUiList[i].GetComponent<RectTransform>().localScale = Vector3.one;
            }
        }
        for (int i = utilityCounter; i < utilityDraftingCardUiList.Count; i++)
        {
            utilityDraftingCardUiList[i].gameObject.SetActive(false);
        }

        // After a further 0.2 s the opening coroutine starts. It is not awaited, so this coroutine
        // ends right away.
        yield return new WaitForSeconds(0.2f);

        StartCoroutine(OpenAllCards());
    }

    /// <summary>
    /// Hides every pooled button of all four kinds and empties draftingCardUiList. The buttons stay
    /// in their pools for the next draft.
    /// </summary>
    public void ClearCards()
    {
        foreach (TG_SquadInventoryButton button in squadDraftingCardUiList) button.gameObject.SetActive(false);
        foreach (TG_SpellInventoryButton button in spellDraftingCardUiList) button.gameObject.SetActive(false);
        foreach (TG_UtilityInventoryButton button in utilityDraftingCardUiList) button.gameObject.SetActive(false);
        foreach (TG_RelicInventoryButton button in relicDraftingCardUiList) button.gameObject.SetActive(false);

        draftingCardUiList.Clear();

    }

    private IEnumerator OpenAllCards()
    {
        // Waits 0.2 s for each active and enabled squad button in turn, across the whole pool, and
        // does nothing else between the waits.
        for (int i = 0; i < squadDraftingCardUiList.Count; i++)
        {
            if (squadDraftingCardUiList[i].isActiveAndEnabled)
            {
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    public void ShowDraftingUI(bool forced)
    {
        // Stored for the next StartCardDrafting or StartRelicDrafting call, which shows or hides
        // the skip button based on it.
        forceDraft = forced;
        gameObject.SetActive(true);
    }

    public void HideDraftingUI()
    {
        gameObject.SetActive(false);
        // Squad cards took these viewers from the same manager in DoSpawnCards.
        unitModelViewerManager.HideAllUnitModelViewer();
    }
}
