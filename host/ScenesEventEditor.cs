// The host's TG_EventEditor and TG_EndExpoScene scene builders and the prefabs they instantiate.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registers the two scene builders under their TG_SceneNames keys and a factory for
    /// Prefab_EventEditorButton, which creates a TG_EventEditorButton, adds a Button to the same
    /// object, and adds a child Text named "Text" whose reference is stored in buttonText.
    /// </summary>
    static void RegisterEventEditor()
    {
        SceneManager.Register(TG_SceneNames.EVENTEDITOR, EventEditorScene);
        SceneManager.Register(TG_SceneNames.ENDEXPOSCENE, EndExpoScene);
        AssetStore.RegisterPrefab("Prefab_EventEditorButton", () =>
        {
            var entry = Add<TG_EventEditorButton>("Prefab_EventEditorButton");
            entry.button = entry.gameObject.AddComponent<Button>();
            entry.buttonText = Add<Text>("Text", entry.transform);
            return entry.gameObject;
        });
    }

    // ---- TG_EventEditor: mode picker, inventories, event lists and the event preview -----------------

    static void EventEditorScene()
    {
        // The camera is tagged MainCamera, which makes it the scene's Camera.main.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        var canvas = Add<Canvas>("Canvas");
        // The canvas is given a 1920 by 1080 size; EndExpoScene leaves its canvas at the default
        // size.
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, 1080f);
        Transform c = canvas.transform;

        // The JSON loader runs only while it loads (the editor switches it on).
        var json = Add<TG_JSONManager>("TG_JSONManager");
        // The same TG_SO_EventDatabase asset is handed to both the JSON manager here and the
        // editor below, so both work on one database object.
        Set(json, "eventDatabase", Asset<TG_SO_EventDatabase>("TG_SO_EventDatabase"));
        Set(json, "scenarioDatabase", Asset<TG_SO_ScenarioDatabase>("TG_SO_ScenarioDatabase"));
        Set(json, "imageDatabase", Asset<TG_SO_ImageDatabase>("TG_SO_ImageDatabase"));
        // Deactivation comes after the database assignments, so the fields are already filled when
        // the object is later switched on.
        json.gameObject.SetActive(false);

        var editor = Add<TG_EventEditor>("TG_EventEditor");
        Set(editor, "initiateGameDataManager", Asset<TG_SO_InitiateGameDataManager>("TG_SO_InitiateGameDataManager"));
        Set(editor, "eventDatabase", Asset<TG_SO_EventDatabase>("TG_SO_EventDatabase"));
        SetCardDatabases(editor);
        Set(editor, "SO_Settings", Asset<TG_SO_Settings>("TG_SO_Settings"));
        // The editor's jsonManager field holds the only reference to the inactive loader built
        // above.
        editor.jsonManager = json;
        // The editor receives the Prefab_EventEditorButton prefab registered in
        // RegisterEventEditor.
        editor.eventEditorButtonPrefab = Asset<GameObject>("Prefab_EventEditorButton");

        // The mode picker holds the events button and the four inventory buttons. MmGo is passed
        // false here and for the language picker, but not for the event list.
        var modes = MmGo("ModePicker", c, false);
        Set(editor, "modePickerObject", modes);
        Set(editor, "eventEditorModeButton", Add<Button>("EventsButton", modes.transform));
        Set(editor, "squadShowInventoryButton", Add<Button>("SquadInventoryButton", modes.transform));
        Set(editor, "spellShowInventoryButton", Add<Button>("SpellInventoryButton", modes.transform));
        Set(editor, "utilityShowInventoryButton", Add<Button>("UtilityInventoryButton", modes.transform));
        Set(editor, "relicShowInventoryButton", Add<Button>("RelicInventoryButton", modes.transform));

        var list = MmGo("EventList", c);
        editor.editorButtonListGameobject = list;
        // Event buttons go under the child "Buttons". AddNewButton sits directly under EventList,
        // and BackButton sits on the canvas, outside the list.
        editor.editorButtonListTransform = MmGo("Buttons", list.transform).transform;
        editor.addNewButton = Add<Button>("AddNewButton", list.transform);
        editor.backButton = Add<Button>("BackButton", c);

        var picker = MmGo("LanguagePicker", c, false);
        editor.languagePickerObject = picker;
        editor.prevLanguageButton = Add<Button>("PrevLanguageButton", picker.transform);
        editor.languageText = Add<Text>("Language", picker.transform);
        editor.nextLanguageButton = Add<Button>("NextLanguageButton", picker.transform);

        // The preview UI is built first so that the single unit model viewer manager can be
        // assigned to it. The same instance is then passed to the player inventory UI.
        editor.eventPreviewUI = BuildEditorEventUI(c);
        var viewers = BuildUnitModelViewerManager();
        Set(editor.eventPreviewUI, "unitModelViewerManager", viewers);
        Set(editor, "playerInventoryUI", BuildPlayerInventoryUI(c, canvas, viewers));
        // The tooltip manager is attached to the canvas after all the UI above is created.
        BuildTooltipManager(canvas);

        // The loading background and the "Loading..." text are created and then hidden at once.
        // The editor keeps references to both through background and loadingText.
        editor.background = Add<Image>("LoadingBackground", c).gameObject;
        editor.loadingText = MmText("LoadingText", c, "Loading...").gameObject;
        editor.background.SetActive(false);
        editor.loadingText.SetActive(false);
    }

    /// <summary>The event screen as the editor previews it: title, story, portrait and the choice buttons.</summary>
    static TG_EventUI BuildEditorEventUI(Transform parent)
    {
        var ui = Add<TG_EventUI>("EventUI", parent);
        Transform t = ui.transform;
        // The preview gets the same named assets as the editor, including the image, settings and
        // card databases, plus the commander and reward result assets.
        ui.SO_ImageDatabase = Asset<TG_SO_ImageDatabase>("TG_SO_ImageDatabase");
        Set(ui, "commanderDatabase", Asset<TG_SO_CommanderDatabase>("TG_SO_CommanderDatabase"));
        ui.SO_Settings = Asset<TG_SO_Settings>("TG_SO_Settings");
        ui.eventDatabase = Asset<TG_SO_EventDatabase>("TG_SO_EventDatabase");
        ui.squadDatabase = Asset<TG_SO_SquadDatabase>("TG_SO_SquadDatabase");
        ui.relicDatabase = Asset<TG_SO_RelicDatabase>("TG_SO_RelicDatabase");
        ui.spellDatabase = Asset<TG_SO_SpellDatabase>("TG_SO_SpellDatabase");
        ui.utilityCardDatabase = Asset<TG_SO_UtilityCardDatabase>("TG_SO_UtilityCardDatabase");
        ui.relicPersistents = Asset<TG_SO_RelicPersistents>("TG_SO_RelicPersistents");
        Set(ui, "rewardResultManager", Asset<TG_SO_RewardResultManager>("TG_SO_RewardResultManager"));
        ui.eventImageFrame = MmGo("EventImageFrame", t);
        // EventImage is a child of EventImageFrame, so it sits inside the frame object.
        ui.eventImage = Add<Image>("EventImage", ui.eventImageFrame.transform);
        ui.m_CharacterPortrait = Add<Image>("Portrait", t);
        ui.titleText = Add<Text>("Title", t);
        ui.storyText = Add<Text>("Story", t);
        // Only the RectTransform of the Choices object is stored; it is the container for buttons
        // made from Prefab_EventChoiceButton.
        ui.buttonGroupContainer = MmGo("Choices", t).GetComponent<RectTransform>();
        ui.choiceButtonPrefab = Asset<GameObject>("Prefab_EventChoiceButton");
        ui.defaultContinueButton = Add<Button>("ContinueButton", t);
        ui.battleButton = Add<Button>("BattleButton", t);
        ui.shopButton = Add<Button>("ShopButton", t);
        return ui;
    }

    // ---- TG_EndExpoScene: the expo's last screen, an e-mail address to leave ----------------------------

    static void EndExpoScene()
    {
        // Builds a camera and a canvas with an EndExpoUI. The UI's input field and submit button
        // are created as its children.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        var canvas = Add<Canvas>("Canvas");
        var ui = Add<TG_EndExpoUI>("EndExpoUI", canvas.transform);
        ui.emailInputField = Add<InputField>("EmailInput", ui.transform);
        ui.submitButton = Add<Button>("SubmitButton", ui.transform);
    }
}
