/*
 * Runs a tool screen for previewing events and browsing card and relic inventories. Start prepares
 * settings, language and the inventory UI, and then Init creates a fresh save, builds the draft
 * pools and wires the mode buttons. ChangeState is the hub: it records the old state and toggles
 * panels for the new one, while _Back maps each state to the one before it. Event browsing goes
 * from type buttons to title buttons to FindAndShowEvent and the preview, and FinishEvent returns
 * to the titles. Both button lists share one growing set of TG_EventEditorButton objects. Event
 * JSON loads the first time event browsing is entered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class TG_EventEditor : MonoBehaviour
{
    /// <summary>
    /// Passed to TG_SaveDataManager.CreateNewSaveData in Init to build the save used while
    /// previewing.
    /// </summary>
    [SerializeField]
    TG_SO_InitiateGameDataManager initiateGameDataManager;
    /// <summary>
    /// Which screen is up; ChangeState sets it and _Back reads it to choose where to go.
    /// </summary>
    public enum State
    {
        PICKING_MODE,
        BROWSING_SQUAD_INVENTORY,
        BROWSING_SPELL_INVENTORY,
        BROWSING_UTILITY_INVENTORY,
        BROWSING_RELIC_INVENTORY,
        BROWSING_EVENT_TYPE,
        BROWSING_EVENT_TITLE,
        DETAIL_EVENT
    }

    public State prevState;
    public State currState;

    [SerializeField]
    TG_SO_EventDatabase eventDatabase;
    [SerializeField]
    TG_SO_SquadDatabase squadDatabase;
    [SerializeField]
    TG_SO_SpellDatabase spellDatabase;
    [SerializeField]
    TG_SO_UtilityCardDatabase utilityDatabase;
    [SerializeField]
    TG_SO_RelicDatabase relicDatabase;

    [SerializeField]
    TG_SO_Settings SO_Settings;
    public TG_EventUI eventPreviewUI;
    public TG_JSONManager jsonManager;
    [Header("Button Prefab")]
    public GameObject eventEditorButtonPrefab;
    /// <summary>
    /// Shared by the event-type and event-title views: each rebuild relabels entries by index,
    /// instantiates more when there are too few and hides the surplus, so the list only grows.
    /// </summary>
    public List<TG_EventEditorButton> editorButtonList;
    [Header("Event Content")]
    public Transform editorButtonListTransform;
    public GameObject editorButtonListGameobject;
    public Button addNewButton;

    [Header("Interface")]
    public Button backButton;
    public Button nextLanguageButton;
    public Button prevLanguageButton;

    [Header("Language Picker")]
    public GameObject languagePickerObject;

    public Text languageText;

    /// <summary>
    /// Tokens for _SwitchLanguage; any other string leaves languageIndex unchanged but still
    /// reapplies the current language.
    /// </summary>
    const string next = "NEXT";
    const string prev = "PREV";
    [HideInInspector]
    public List<TG_Languages.LanguageGroup> availableLanguageList;
    /// <summary>
    /// Position of the current language in availableLanguageList; it stays 0 if InitLanguage finds
    /// no matching name.
    /// </summary>
    int languageIndex;


    [Header("Mode Pick")]
    [SerializeField]
    GameObject modePickerObject;
    [SerializeField]
    Button eventEditorModeButton;
    [SerializeField]
    Button squadShowInventoryButton;
    [SerializeField]
    Button spellShowInventoryButton;
    [SerializeField]
    Button utilityShowInventoryButton;
    [SerializeField]
    Button relicShowInventoryButton;

    [Header("Inventory")]
    [SerializeField]
    TG_PlayerInventoryUI playerInventoryUI;

    /// <summary>
    /// Buttons appear in declaration order, since Enum.GetValues returns values sorted by value;
    /// ALL lists every passage in the event database.
    /// </summary>
    public enum EventType
    {
        STORY,
        BATTLE,
        SHOP,
        RANDOM,
        BOSS,
        ALL
    }

    EventType browsedEventType;
    /// <summary>
    /// Becomes true only when jsonManager's completion callback runs, and that flag is what stops
    /// later visits to event browsing from loading again.
    /// </summary>
    bool loadedJson;
    [Header("Loading Screen")]
    public GameObject background;
    public GameObject loadingText;
    private void Start()
    {
        // InitSettings runs first because InitLanguage reads SO_Settings.m_CurrentLanguage.
        SO_Settings.InitSettings();
        InitLanguage();
        InitInventory();
        Init();
    }

    /// <summary>
    /// Listeners are added, not replaced, so calling Init again gives each button a second
    /// listener.
    /// </summary>
    public void Init()
    {
        // Integer Random.Range excludes the max, so the id lies in 0 to 9999.
        int saveDataID = Random.Range(0, 10000);


        TG_GameData gameDataInfo = TG_SaveDataManager.CreateNewSaveData(-1, initiateGameDataManager, saveDataID, "commander_succubus", "scenario_01", false, null, null, null, null);
        // Registers the new save in the save-data singleton for code that reads game data from
        // there.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.AssignGameData(gameDataInfo);
        // The draft pools the events draw from, built for this save as TG_MainMenu.StartGame does (nothing unlocked).
        squadDatabase.InitInGamePool(gameDataInfo.CommanderID, new List<TG_SO_CardData>());
        spellDatabase.InitInGamePool(gameDataInfo.CommanderID, new List<TG_SO_CardData>());
        utilityDatabase.InitInGamePool(gameDataInfo.CommanderID, new List<TG_SO_CardData>());
        relicDatabase.InitInGamePool(gameDataInfo.CommanderID, new List<TG_SO_RelicData>());

        // The button list stays hidden until an event type view is opened.
        editorButtonListGameobject.SetActive(false);

        eventEditorModeButton.onClick.AddListener(() => { ChangeState(TG_EventEditor.State.BROWSING_EVENT_TYPE); });
        squadShowInventoryButton.onClick.AddListener(() => { ChangeState(TG_EventEditor.State.BROWSING_SQUAD_INVENTORY); });
        spellShowInventoryButton.onClick.AddListener(() => { ChangeState(TG_EventEditor.State.BROWSING_SPELL_INVENTORY); });
        utilityShowInventoryButton.onClick.AddListener(() => { ChangeState(TG_EventEditor.State.BROWSING_UTILITY_INVENTORY); });
        relicShowInventoryButton.onClick.AddListener(() => { ChangeState(TG_EventEditor.State.BROWSING_RELIC_INVENTORY); });
        modePickerObject.SetActive(true);

        eventPreviewUI.Init(true);
        // Both finish callbacks and the battle callback lead back to the title list, since this
        // tool runs no battles.
        eventPreviewUI.DelegateActions(FinishEvent, FinishEvent, StartBattle);
        eventPreviewUI.gameObject.SetActive(false);

        backButton.onClick.AddListener(_Back);
        // Hidden at the mode picker; every other state turns it back on.
        backButton.gameObject.SetActive(false);
    }


    public void InitLanguage()
    {

        availableLanguageList = TG_Languages.availableLanguages;

        nextLanguageButton.onClick.AddListener(() => { _SwitchLanguage(next); });

        prevLanguageButton.onClick.AddListener(() => { _SwitchLanguage(prev); });

        string lang = TG_Localizer.GetTranslation("languages/" + SO_Settings.m_CurrentLanguage._LangName, SO_Settings.m_CurrentLanguage._LangName);
        languageText.text = lang.ToUpper();

        // The match compares raw names, since the label may be translated.
        for (int i = 0; i < availableLanguageList.Count; i++)
        {
            if (SO_Settings.m_CurrentLanguage._LangName == availableLanguageList[i]._LangName)
            {
                languageIndex = i;
                break;
            }
        }
    }

    public void InitInventory()
    {
        playerInventoryUI.Init();
        playerInventoryUI.DelegateOnQuitAction(HideInventory);
    }

    public void ShowModePicker()
    {
        modePickerObject.SetActive(true);
    }

    public void HideModePicker()
    {
        modePickerObject.SetActive(false);
    }

    /// <summary>
    /// Steps through the list with wraparound: with three languages, NEXT from index 2 goes to 0
    /// and PREV from 0 goes to 2.
    /// </summary>
    void _SwitchLanguage(string changeLanguage)
    {
        if (changeLanguage == next)
        {
            languageIndex += 1;
            if (languageIndex > availableLanguageList.Count - 1)
            {
                languageIndex = 0;
            }
        }
        else if (changeLanguage == prev)
        {
            languageIndex -= 1;
            if (languageIndex < 0)
            {
                languageIndex = availableLanguageList.Count - 1;
            }
        }


        // Requires a non-empty availableLanguageList; the wraparound above assumes at least one
        // entry.
        SO_Settings.ChangeLanguage(availableLanguageList[languageIndex]);

        string lang = TG_Localizer.GetTranslation("languages/" + availableLanguageList[languageIndex]._LangName, availableLanguageList[languageIndex]._LangName);

        languageText.text = lang.ToUpper();


        // Restarts the open passage so the preview is rebuilt in the new language.
        if (eventPreviewUI.isActiveAndEnabled)
        {
            eventPreviewUI.StartEventByID(eventPreviewUI.currentPassageName);
        }

        // Only has an effect while an inventory is being browsed.
        ChangeInventoryCardLanguage();
    }

    /// <summary>
    /// Chooses the card type from currState; states outside the four inventory views do nothing.
    /// </summary>
    public void ChangeInventoryCardLanguage()
    {
        if (currState == State.BROWSING_SQUAD_INVENTORY)
        {
            playerInventoryUI.ChangeCardLanguage<TG_SO_SquadData>();
        }
        else if (currState == State.BROWSING_SPELL_INVENTORY)
        {
            playerInventoryUI.ChangeCardLanguage<TG_SO_SpellData>();
        }
        else if (currState == State.BROWSING_UTILITY_INVENTORY)
        {
            playerInventoryUI.ChangeCardLanguage<TG_SO_UtilityCardData>();
        }
        else if (currState == State.BROWSING_RELIC_INVENTORY)
        {
            playerInventoryUI.ChangeRelicLanguage();
        }
    }

    /// <summary>
    /// No battle is played here; either battle kind just ends the preview.
    /// </summary>
    public void StartBattle(TG_Event.Battle battle)
    {
        FinishEvent();
    }

    public void StartBossBattle(TG_Event.Boss boss)
    {
        FinishEvent();
    }

    /// <summary>
    /// Each branch sets only the panels it names, so anything else keeps its previous visibility;
    /// prevState is recorded before the switch.
    /// </summary>
    public void ChangeState(State state)
    {
        prevState = currState;
        currState = state;
        if (currState == State.PICKING_MODE)
        {
            HideLanguagePicker();
            ShowModePicker();
            HideEventEditor();
            HideInventory();
            backButton.gameObject.SetActive(false);
        }
        else if (currState == State.BROWSING_SQUAD_INVENTORY)
        {
            ShowLanguagePicker();
            ShowSquadInventory();
            HideModePicker();
            backButton.gameObject.SetActive(true);
        }
        else if (currState == State.BROWSING_SPELL_INVENTORY)
        {
            ShowLanguagePicker();
            ShowSpellInventory();
            HideModePicker();
            backButton.gameObject.SetActive(true);
        }
        else if (currState == State.BROWSING_UTILITY_INVENTORY)
        {
            ShowLanguagePicker();
            ShowUtilityInventory();
            HideModePicker();
            backButton.gameObject.SetActive(true);
        }
        else if (currState == State.BROWSING_RELIC_INVENTORY)
        {
            ShowLanguagePicker();
            ShowRelicInventory();
            HideModePicker();
            backButton.gameObject.SetActive(true);
        }
        else if (currState == State.BROWSING_EVENT_TYPE)
        {

            // The first visit shows a loading screen and starts the JSON load; the type buttons
            // below are shown straight away, and the callback later hides the loading screen.
            if (!loadedJson)
            {
                ShowLoadingScreen();
                jsonManager.gameObject.SetActive(true);
                jsonManager.InitEvents(() => {
                    HideLoadingScreen();
                    loadedJson = true;
                });
            }

            HideLanguagePicker();
            ShowEventTypeEditor();
            HideModePicker();
            backButton.gameObject.SetActive(true);
            // The add-new button is offered only at the title level.
            this.addNewButton.gameObject.SetActive(false);
        }
        else if (currState == State.BROWSING_EVENT_TITLE)
        {
            // The title buttons themselves are filled by ShowEventTitleEditor after this call.
            HideLanguagePicker();
            backButton.gameObject.SetActive(true);
            this.addNewButton.gameObject.SetActive(true);
        }
        else if (currState == State.DETAIL_EVENT)
        {
            // The language picker stays reachable while an event is previewed, so _SwitchLanguage
            // can restart the passage in another language.
            ShowLanguagePicker();
            backButton.gameObject.SetActive(true);
        }
    }
    public void ShowLanguagePicker()
    {
        languagePickerObject.gameObject.SetActive(true);
    }
    public void HideLanguagePicker()
    {
        languagePickerObject.gameObject.SetActive(false);
    }

    public void ShowLoadingScreen()
    {
        background.gameObject.SetActive(true);
        loadingText.gameObject.SetActive(true);
    }
    public void HideLoadingScreen()
    {
        background.gameObject.SetActive(false);
        loadingText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Inventory and event-type views return to the mode picker, titles return to types, and a
    /// previewed event closes through FinishEvent; PICKING_MODE has no case, which matches its
    /// hidden back button.
    /// </summary>
    public void _Back()
    {
        switch (currState)
        {
            case State.BROWSING_SQUAD_INVENTORY:
                ChangeState(State.PICKING_MODE);
                break;
            case State.BROWSING_SPELL_INVENTORY:
                ChangeState(State.PICKING_MODE);
                break;
            case State.BROWSING_UTILITY_INVENTORY:
                ChangeState(State.PICKING_MODE);
                break;
            case State.BROWSING_EVENT_TYPE:
                ChangeState(State.PICKING_MODE);
                break;
            case State.BROWSING_EVENT_TITLE:
                ChangeState(State.BROWSING_EVENT_TYPE);
                break;
            case State.DETAIL_EVENT:
                FinishEvent();
                break;
            case State.BROWSING_RELIC_INVENTORY:
                ChangeState(State.PICKING_MODE);
                break;
        }
    }

    /// <summary>
    /// Lists only squads of faction "AD"; they are copied into a base-type list because AssignDeck
    /// takes TG_SO_CardData.
    /// </summary>
    public void ShowSquadInventory()
    {
        playerInventoryUI.ShowInventoryUI();


        List<TG_SO_CardData> cardList = new List<TG_SO_CardData>();
        List<TG_SO_SquadData> squadDataList = squadDatabase.GetCardDataListByFactionID<TG_SO_SquadData>("AD");

        cardList.AddRange(squadDataList);
        playerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.DECK);
        playerInventoryUI.AssignDeck(cardList, null);
    }

    public void ShowSpellInventory()
    {
        playerInventoryUI.ShowInventoryUI();


        List<TG_SO_CardData> cardList = new List<TG_SO_CardData>();
        // Unlike the squad view, this view shows the whole spell database.
        List<TG_SO_SpellData> spellDataList = spellDatabase.GetCardDataList<TG_SO_SpellData>();

        cardList.AddRange(spellDataList);
        playerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.DECK);
        playerInventoryUI.AssignDeck(cardList, null);
    }

    public void ShowUtilityInventory()
    {
        playerInventoryUI.ShowInventoryUI();


        List<TG_SO_CardData> cardList = new List<TG_SO_CardData>();
        List<TG_SO_UtilityCardData> utilityDataList = utilityDatabase.GetCardDataList<TG_SO_UtilityCardData>();

        cardList.AddRange(utilityDataList);
        playerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.DECK);
        playerInventoryUI.AssignDeck(cardList, null);
    }
    /// <summary>
    /// Relics take their own list and browsing mode, and they are assigned before StartBrowsing,
    /// the reverse of the card views.
    /// </summary>
    public void ShowRelicInventory()
    {
        playerInventoryUI.ShowInventoryUI();

        List<TG_SO_RelicData> relicDataList = relicDatabase.GetRelicDataList();
        playerInventoryUI.AssignRelic(relicDataList, null);
        playerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.RELIC);
    }
    /// <summary>
    /// Also serves as the inventory UI's quit action; it restores the mode picker without changing
    /// currState.
    /// </summary>
    public void HideInventory()
    {
        ShowModePicker();
        playerInventoryUI.HideInventoryUI();
    }

    public void HideEventEditor()
    {
        editorButtonListGameobject.SetActive(false);
    }

    /// <summary>
    /// Example: six EventType values with ten existing buttons reuse the first six and hide four;
    /// with no existing buttons, six are instantiated.
    /// </summary>
    public void ShowEventTypeEditor()
    {
        editorButtonListGameobject.SetActive(true);
        int i = 0;
        foreach (EventType eventType in System.Enum.GetValues(typeof(EventType)))
        {
            if (editorButtonList.Count > i)
            {
                editorButtonList[i].gameObject.SetActive(true);
                editorButtonList[i].Init(eventType.ToString());

                // Runtime listeners left from an earlier title list are cleared so that the button
                // no longer opens an event.
                editorButtonList[i].button.onClick.RemoveAllListeners();
                // The foreach variable is fresh on each iteration, so each lambda keeps its own
                // type.
                editorButtonList[i].button.onClick.AddListener(() => { ShowEventTitleEditor(eventType); });
            }
            else
            {
                GameObject buttonEditor = GameObject.Instantiate(eventEditorButtonPrefab, editorButtonListTransform, false);
                buttonEditor.GetComponent<TG_EventEditorButton>().Init(eventType.ToString());
                buttonEditor.GetComponent<TG_EventEditorButton>().button.onClick.AddListener(() => { ShowEventTitleEditor(eventType); });
                editorButtonList.Add(buttonEditor.GetComponent<TG_EventEditorButton>());
            }
            i++;
        }


        for (int j = i; j < editorButtonList.Count; j++)
        {
            editorButtonList[j].gameObject.SetActive(false);
        }
    }

    public void ShowEventTitleEditor(EventType eventType)
    {
        // The state changes first so that the back button and add-new button are set before the
        // titles are filled.
        ChangeState(State.BROWSING_EVENT_TITLE);
        browsedEventType = eventType;
        switch (eventType)
        {
            case EventType.RANDOM:
                CreateEventTitleButtons(eventDatabase.randomEventStarterPassagesID);
                break;
            case EventType.BATTLE:
                CreateEventTitleButtons(eventDatabase.battleEventStarterPassagesID);
                break;
            case EventType.BOSS:
                CreateEventTitleButtons(eventDatabase.bossEventStarterPassagesID);
                break;
            case EventType.STORY:
                CreateEventTitleButtons(eventDatabase.storyEventStarterPassagesID);
                break;
            case EventType.SHOP:
                CreateEventTitleButtons(eventDatabase.shopEventStarterPassagesID);
                break;
            case EventType.ALL:
                // ALL has no id list of its own, so one is built from each passage's event_id.
                List<string> eventTitles = new List<string>();
                foreach (var item in eventDatabase.allEventPassages)
                {
                    eventTitles.Add(item.event_id);
                }
                CreateEventTitleButtons(eventTitles);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Uses the same reuse scheme as ShowEventTypeEditor. Example: three titles with eight buttons
    /// relabels three and hides five.
    /// </summary>
    public void CreateEventTitleButtons(List<string> eventTitles)
    {
        int listLength = 0;
        for (listLength = 0; listLength < eventTitles.Count; listLength++)
        {
            // Copied into a local so that each listener keeps its own title; capturing listLength
            // would give every button the final count.
            string eventTitle = eventTitles[listLength];
            if (editorButtonList.Count > listLength)
            {
                editorButtonList[listLength].gameObject.SetActive(true);
                editorButtonList[listLength].Init(eventTitle);

                editorButtonList[listLength].button.onClick.RemoveAllListeners();
                editorButtonList[listLength].button.onClick.AddListener(() => { FindAndShowEvent(eventTitle); });
            }
            else
            {
                GameObject buttonEditor = GameObject.Instantiate(eventEditorButtonPrefab, editorButtonListTransform, false);
                buttonEditor.GetComponent<TG_EventEditorButton>().Init(eventTitle);
                buttonEditor.GetComponent<TG_EventEditorButton>().button.onClick.AddListener(() => { FindAndShowEvent(eventTitle); });
                editorButtonList.Add(buttonEditor.GetComponent<TG_EventEditorButton>());
            }
        }

        // Starts at eventTitles.Count and hides buttons left over from a longer earlier list.
        for (listLength = eventTitles.Count; listLength < editorButtonList.Count; listLength++)
        {
            editorButtonList[listLength].gameObject.SetActive(false);
        }
    }

    public void FindAndShowEvent(string eventName)
    {
        editorButtonListGameobject.SetActive(true);
        // Looks the id up in the pool of all events, whatever type was browsed.
        TG_Event result = eventDatabase.GetEventWithIDFromPool_All(eventName);
        ShowEvent(result);
    }

    /// <summary>
    /// The preview is activated before StartEvent, and the button list is hidden after it.
    /// </summary>
    public void ShowEvent(TG_Event eventData)
    {
        ChangeState(TG_EventEditor.State.DETAIL_EVENT);
        backButton.gameObject.SetActive(true);
        eventPreviewUI.gameObject.SetActive(true);

        eventPreviewUI.StartEvent(eventData);
        HideEventEditor();
    }

    public void FinishEvent()
    {
        // The buttons still hold the last titles, so the same list reappears.
        ChangeState(State.BROWSING_EVENT_TITLE);
        editorButtonListGameobject.SetActive(true);
        eventPreviewUI.gameObject.SetActive(false);

    }
}
