/*
 * Runs the main menu from startup to the start of a run. Start prepares shared data, wires the
 * buttons, keeps the loading screen up while the JSON manager loads scenarios, and resets the
 * persistent containers. In the save slot list, a filled slot is loaded and started, after a
 * confirmation when its version check fails. An empty slot records its index and opens commander
 * selection, whose start button calls NewGame to create, save and load a new game. StartGame reads
 * that game data from the TG_SaveDataContainer singleton to fill the in-game pools and, in
 * adventure mode, opens the world map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using UnityEngine.SceneManagement;

public class TG_MainMenu : MonoBehaviour
{
    [SerializeField]
    private string lastStableVersion;

    /// <summary>
    /// Zero-based slot chosen in the save list; it stays -1 until an empty slot is clicked. NewGame
    /// adds one to it when creating the save, so that click must come first.
    /// </summary>
    private int chosenSaveSlotIndex = -1;
    /// <summary>
    /// A const because attribute arguments such as LabelWidth must be compile-time constants.
    /// </summary>
    public const int scriptableObjectsLabelWidth = 150;
    [BoxGroup("Database Scriptable Objects")] [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_CommanderDatabase commanderDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_SquadDatabase squadDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_SpellDatabase spellDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_UtilityCardDatabase utilityDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_RelicDatabase relicDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_ScenarioDatabase scenarioDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_ImageDatabase imageDatabase;

    [Space(5)]
    [BoxGroup("Persistents")] [VerticalGroup("Persistents/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_Persistents persistents;
    [BoxGroup("Persistents")] [VerticalGroup("Persistents/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_RelicPersistents m_RelicPersistents;
    [BoxGroup("Persistents")] [VerticalGroup("Persistents/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_SO_GlobalStatsMod m_GlobalStatsMod;
    [BoxGroup("Persistents")] [VerticalGroup("Persistents/Split")] [LabelWidth(scriptableObjectsLabelWidth)] [SerializeField]
    private TG_ScenarioDataContainer m_ScenarioDataContainer;

    [Space(5)]
    [Header("Misc SO")]
    [SerializeField]
    private TG_SO_GameParameters gameParameters;
    [SerializeField]
    private TG_SO_InitiateGameDataManager initiateGameDataManager;
    [SerializeField]
    private TG_SO_VersionControl versionControl;
    [SerializeField]
    private TG_SO_Settings so_settings;

    // GameMode
    private TG_GameMode.GameMode currentGameMode;

    [Space(5)]
    [Header("User Interface")]
    public TG_MainMenuUI mainMenuUI;
    public TG_CommanderSelectionUI commanderSelectionUI;
    public TG_ScenarioSelectionUI scenarioSelectionUI;

    [Space(5)]
    [Header("JSON")]
    public TG_JSONManager jsonManager;

    void Start()
    {
        #region Initialize Things
        // Load Image Database
        if(!TG_SO_ImageDatabase.isInitialized)
        {
            // The static flag makes this reset happen once per process, not every time the menu
            // scene starts.
            imageDatabase.ResetStaticImageDatabase();
            TG_SO_ImageDatabase.isInitialized = true;
        }
        
        // Load global data for the first time on startup
        if (!MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.IsGlobalDataLoaded())
        {
            // Falls back to freshly created global data when nothing can be loaded.
            LoadGlobalGameData();
        }

        // Clear game data on startup
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.UnloadGameData();
        #endregion

        #region Initialize Static Variables
        so_settings.InitSettings();
        #endregion

        MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayMainMenuBgm();

        #region UI Listeners
        // GameMode
        mainMenuUI.newGameButton.onClick.AddListener(ShowSaveSlots);
        mainMenuUI.settingButton.onClick.AddListener(Settings);
        mainMenuUI.exitButton.onClick.AddListener(ExitGame);

        // Choosing a mode only records it and hides the mode buttons; StartGame switches on the
        // recorded mode later.
        mainMenuUI.adventureModeButton.onClick.AddListener(() => PickMode(TG_GameMode.GameMode.ADVENTURE));
        mainMenuUI.arcadeModeButton.onClick.AddListener(() => PickMode(TG_GameMode.GameMode.ARCADE));
        mainMenuUI.eventEditorButton.onClick.AddListener(GoEventEditor);

        // Save Slot
        mainMenuUI.saveSlotUI.AssignBackAction(BackSaveSlot);

        // Commander Selection UI
        commanderSelectionUI.StartGameButton.onClick.AddListener(NewGame);
        commanderSelectionUI.CancelButton.onClick.AddListener(CancelPickCommander);
        #endregion

        // The loading screen stays up until InitScenario reports completion; its callback hides
        // the screen and switches the JSON manager back off.
        mainMenuUI.loadingScreenUI.ShowLoadingInterface();
        jsonManager.gameObject.SetActive(true);
        jsonManager.InitScenario(() => 
        {
            mainMenuUI.loadingScreenUI.HideLoadingInterface();
            jsonManager.gameObject.SetActive(false);
        });

        commanderSelectionUI.gameObject.SetActive(false);

        // The static flag limits the disclaimer to the first menu visit in the process.
        if(!TG_StaticParameters.HasSeenEarlyAccessDisclaimer)
        {
            mainMenuUI.bannerTextInfoUI.ShowEarlyAccessDisclaimer();
            TG_StaticParameters.HasSeenEarlyAccessDisclaimer = true;
        }

        // Runs after all other setup, so any game loaded afterwards adds its relics and scenario
        // to freshly reset containers.
        ResetPersistents();
    }

    public void ResetPersistents()
    {
        persistents.ResetPersistents();
        m_RelicPersistents.Reset();
        m_GlobalStatsMod.ResetData();
        m_ScenarioDataContainer.Reset();
    }

    public void BackSaveSlot()
    {
        mainMenuUI.saveSlotUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// A null gameData marks an empty slot. A filled slot whose version check fails goes through
    /// ShowVersionConfirmation; otherwise it is loaded and started at once.
    /// </summary>
    public void OnClickSaveSlot(int saveSlotIndex, TG_GameData gameData)
    {
        if (gameData != null)
        {
            Debug.Log(versionControl.CheckGamedataVersion(gameData.versionNumber));
            if (!versionControl.CheckGamedataVersion(gameData.versionNumber))
            {
                ShowVersionConfirmation(gameData);
            }
            else
            {
                LoadGameByGamedata(gameData);
                StartGame();
            }
        }
        else
        {
            // Kept for NewGame, which writes the new save to this slot.
            chosenSaveSlotIndex = saveSlotIndex;

            mainMenuUI.saveSlotUI.gameObject.SetActive(false);
            ShowCommanderSelectionUI();
        }
    }

    public void ShowVersionConfirmation(TG_GameData gameData)
    {
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.SetVisibility(true);
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignContentText(TG_Localizer.GetTranslation("GeneralUI/saveconfirmtext"));
        // Yes runs the same load-and-start as a slot that passes the version check.
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignYesButtonAction(() =>
        {
            LoadGameByGamedata(gameData);
            StartGame();
        });
    }

    public void OnClickDeleteSave(int saveSlotIndex)
    {
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.SetVisibility(true);
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignContentText(TG_Localizer.GetTranslation("GeneralUI/confirmationtext"));
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignYesButtonAction(() =>
        {
            // Storage indices are one-based while the slot list is zero-based, so slot 0 deletes
            // save 1. Only the affected slot is refreshed afterwards.
            TG_SaveDataManager.DeleteGameDataByIndex(saveSlotIndex + 1);
            mainMenuUI.saveSlotUI.RefreshSaveSlotAtIndex(saveSlotIndex);
        });
    }

    public void AssignSaveToSaveSlots()
    {
        List<TG_GameData> gameDataList = new List<TG_GameData>();
        // Reads storage slots 1 to SAVE_DATA_SLOT in order; with three slots, saves 1, 2 and 3
        // land at list positions 0, 1 and 2.
        for(int i = 1; i <= gameParameters.SAVE_DATA_SLOT; i++)
        {
            TG_GameData result = TG_SaveDataManager.LoadGameData(i, false, Application.version);
            // Null results are added too, so each list position stays matched to its storage slot.
            gameDataList.Add(result);
        }
        mainMenuUI.saveSlotUI.AssignGameDataList(gameDataList);
        // The click and delete delegates are handed over on every call, that is, each time the
        // list is shown.
        mainMenuUI.saveSlotUI.DelegateOnClickSaveSlotAction(OnClickSaveSlot);
        mainMenuUI.saveSlotUI.DelegateOnClickDeleteSaveAction(OnClickDeleteSave);
    }

    public void LoadGlobalGameData()
    {
        TG_GlobalData result = TG_SaveDataManager.LoadGlobalData(false, Application.version);

        if(result == null)
        {
            result = TG_SaveDataManager.CreateNewGlobalData();
        }

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.AssignGlobalData(result);
    }

    /// <summary>
    /// Expects the slot to hold data, since the relic list of the result is read directly.
    /// </summary>
    public void LoadGameDataByIndex(int saveDataIndex)
    {
        TG_GameData result = TG_SaveDataManager.LoadGameData(saveDataIndex, false, Application.version);
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.AssignGameData(result);

        // Each saved relic ID is resolved through the relic database and added to the relic
        // persistents.
        foreach(TG_RelicSaveData relicSaveData in result.RelicSaveData)
        {
            m_RelicPersistents.AddRelic(relicDatabase.GetRelicDataByID(relicSaveData.RelicID));
        }

        m_ScenarioDataContainer.AssignScenario(scenarioDatabase.GetScenarioFromPool_All(result.CurrentScenarioID));
    }

    public void LoadGameByGamedata(TG_GameData gameData)
    {
        // Assigning the data to the singleton first is what lets StartGame read this game data
        // later.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.AssignGameData(gameData);

        // Jika jadi maka akan mengambil data relic nya dari saved data dan memasukkan ke dalam persistent
        foreach (TG_RelicSaveData relicSaveData in gameData.RelicSaveData)
        {
            m_RelicPersistents.AddRelic(relicDatabase.GetRelicDataByID(relicSaveData.RelicID));
        }

        // The scenario is looked up by ID in the database's full pool.
        m_ScenarioDataContainer.AssignScenario(scenarioDatabase.GetScenarioFromPool_All(gameData.CurrentScenarioID));
    }

    public void ShowSaveSlots()
    {
        // Slot contents are re-read each time, so saves created or deleted since the last opening
        // show up.
        AssignSaveToSaveSlots();
        mainMenuUI.saveSlotUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// An empty or non-numeric seed field is given a fresh random seed first, and PickMode clears
    /// that field.
    /// </summary>
    public void NewGame()
    {
        int seed;
        // TryParse also fails on values outside the int range, such as 9999999999. Those are
        // replaced with a random seed just as empty text is.
        if (!int.TryParse(scenarioSelectionUI.seedInputField.text, out seed))
        {
            scenarioSelectionUI.RandomizeSeed();
            // Relies on RandomizeSeed having written text that parses as an int.
            seed = System.Convert.ToInt32(scenarioSelectionUI.seedInputField.text);
        }
        string scenarioId = scenarioSelectionUI.currentSelectedScenario.scenario_id;
        List<TG_SO_RelicData> additionalRelicList = new List<TG_SO_RelicData>();
        // The relic chosen in commander selection is the only extra starting relic.
        additionalRelicList.Add(commanderSelectionUI.ChosenRelicData);

        List<TG_SO_CardData> additionalDraftableCardList = new List<TG_SO_CardData>();
        List<TG_SO_RelicData> additionalDraftableRelicList = new List<TG_SO_RelicData>();
        int currentCommanderLevel = commanderSelectionUI.currentCommanderLevel;

        List<TG_SO_CommanderData.CommanderUnlockableDraft> tempLevelUpRewards = commanderSelectionUI.ChosenCommanderData.GetCommanderUnlockableDraftList();
        foreach (TG_SO_CommanderData.CommanderUnlockableDraft unlockableDrafts in tempLevelUpRewards)
        {
            // Draft unlocks are cumulative: at commander level 3, entries for levels 1, 2 and 3
            // are added and an entry for level 5 is not.
            if (unlockableDrafts.level <= currentCommanderLevel)
            {
                additionalDraftableCardList.AddRange(unlockableDrafts.cardDataList);
                additionalDraftableRelicList.AddRange(unlockableDrafts.relicDataList);
            }
        }

        // bikin new gamedata pakai informasi seed dan config
        TG_GameData newGameData = TG_SaveDataManager.CreateNewSaveData(chosenSaveSlotIndex + 1, initiateGameDataManager,
            seed, commanderSelectionUI.ChosenCommanderData.commanderID, scenarioId, scenarioSelectionUI.tutorialToggle.isOn, commanderSelectionUI.ChosenDeckData,
            additionalRelicList, additionalDraftableCardList, additionalDraftableRelicList
            );

        // Saved to storage before loading, so the slot already holds the new game when the run
        // begins.
        TG_SaveDataManager.SaveGameData(newGameData);

        // karena di save datanya sudah ada relic dari commander, startgame biasa bisa     
        LoadGameByGamedata(newGameData);
        StartGame();
    }

    /// <summary>
    /// Needs game data already assigned to TG_SaveDataContainer, as LoadGameByGamedata does; every
    /// pool below is built from that data.
    /// </summary>
    public void StartGame()
    {
        mainMenuUI.loadingScreenUI.ShowLoadingInterface();

        List<TG_SO_CardData> tempSquadPool = new List<TG_SO_CardData>();
        List<TG_SO_CardData> tempSpellPool = new List<TG_SO_CardData>();
        List<TG_SO_CardData> tempUtilityPool = new List<TG_SO_CardData>();
        List<TG_SO_RelicData> tempRelicPool = new List<TG_SO_RelicData>();

        // Each unlocked ID is resolved through its own database, so squad, spell, utility and
        // relic IDs must match the database they are looked up in.
        foreach (string id in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UnlockedDraftableSquadCardId)
        {
            TG_SO_CardData newCardData = squadDatabase.GetCardDataById(id);
            tempSquadPool.Add(newCardData);
        }
        foreach (string id in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UnlockedDraftableSpellCardId)
        {
            TG_SO_CardData newCardData = spellDatabase.GetCardDataById(id);
            tempSpellPool.Add(newCardData);
        }
        foreach (string id in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UnlockedDraftableUtilityCardId)
        {
            TG_SO_CardData newCardData = utilityDatabase.GetCardDataById(id);
            tempUtilityPool.Add(newCardData);
        }
        foreach (string id in MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UnlockedDraftableRelicCardId)
        {
            TG_SO_RelicData newCardData = relicDatabase.GetRelicDataByID(id);
            tempRelicPool.Add(newCardData);
        }

        // Each database then builds its in-game pool from the commander ID and the resolved list.
        squadDatabase.InitInGamePool(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID, tempSquadPool);
        spellDatabase.InitInGamePool(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID, tempSpellPool);
        utilityDatabase.InitInGamePool(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID, tempUtilityPool);
        relicDatabase.InitInGamePool(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CommanderID, tempRelicPool);

        // Analytics reset and session time recording happen only when the analytics manager
        // instance exists.
        if(MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance != null)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.ResetGameResultAnalytics();
            MyTools_GenericSingleton<TG_TimerManager>.Instance.StartSessionPlaytimeRecording();
        }

        // Only ADVENTURE has a case; for any other mode the method ends after the pools are built,
        // with no scene change.
        switch (currentGameMode)
        {
            case TG_GameMode.GameMode.ADVENTURE:
                {
                    jsonManager.gameObject.SetActive(true);
                    // The world map opens only after the JSON manager reports that events are
                    // initialized.
                    jsonManager.InitEvents(() => 
                    {
                        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.WORLDMAP);
                    });
                    break;
                }
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ShowCommanderSelectionUI()
    {
        commanderSelectionUI.Show();
        commanderSelectionUI.InitCommander(commanderDatabase.GetAllCommanderData());
        scenarioSelectionUI.Init();
        // Each opening of commander selection puts a new random seed in the seed field.
        scenarioSelectionUI.RandomizeSeed();
    }

    public void CancelPickCommander()
    {
        // Going back rebuilds and shows the save slot list before hiding commander selection.
        ShowSaveSlots();
        commanderSelectionUI.Hide();
    }

    public void Settings()
    {
        mainMenuUI.settingsUI.gameObject.SetActive(true);
    }

    public void GoEventEditor()
    {
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.EVENTEDITOR);
    }

    public void PickMode(TG_GameMode.GameMode gameMode)
    {
        currentGameMode = gameMode;
        mainMenuUI.modePickGroup.SetActive(false);
        // Clearing the seed text means that, unless something fills it again, NewGame picks a
        // random seed.
        scenarioSelectionUI.seedInputField.text = "";
    }
}
