// The host's TG_BattleScene: the battle's managers, camera, map, UI and the prefabs they instantiate, wired as
// the designer would. Asset names are those of the battle data (Assets/Data/Battle, Assets/Data/Maps).
using System.Collections.Generic;
using Pathfinding;
using Rensarex.FFT.IsometricCamera;
using Rensarex.FFT.LevelEditor;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterBattle()
    {
        SceneManager.Register(TG_SceneNames.BATTLESCENE, BtBattleScene);
        RegisterBattlePrefabs();
    }

    // ---- Small pieces --------------------------------------------------------------------------

    static GameObject BtGo(string name, Transform parent = null, bool active = true) => MmGo(name, parent, active);

    /// <summary>
    /// UI parts are placed in screen pixels at depth 0, and the player commands click at this
    /// position. It is a world position, not one relative to the parent.
    /// </summary>
    static void BtAt(Component c, float x, float y) => c.transform.position = new Vector3(x, y, 0f);

    /// <summary>
    /// Assets come through the asset store's cache, so every call with one name gives the same
    /// instance to all who hold it.
    /// </summary>
    static T Bt<T>(string name) where T : Object => Asset<T>(name);

    static TG_SO_Persistents BtPersistents => Bt<TG_SO_Persistents>("TG_SO_Persistents");
    static TG_SO_GameParameters BtGameParams => Bt<TG_SO_GameParameters>("TG_SO_GameParameters");
    static TG_SO_GlobalStatsMod BtGlobalStats => Bt<TG_SO_GlobalStatsMod>("TG_SO_GlobalStatsMod");
    static TG_SO_BattleResources BtMana => Bt<TG_SO_BattleResources>("BattleResources_Player");
    static TG_SO_BattleSceneDebugger BtDebugger => Bt<TG_SO_BattleSceneDebugger>("BattleSceneDebugger");
    static TG_SO_State BtRemainState => Bt<TG_SO_State>("State_Remain");

    /// <summary>The ground layer that spells, landmines and clicks raycast against.</summary>
    static LayerMask BtGroundMask => 1 << LayerMask.NameToLayer("Ground");

    // ---- The scene -------------------------------------------------------------------------------

    static void BtBattleScene()
    {
        // Camera first: the spell manager and the units take Camera.main when they wake.
        var rig = Add<TG_IsometricCamera>("IsometricCamera");
        var cam = Add<Camera>("Main Camera", rig.transform);
        cam.gameObject.tag = "MainCamera";
        cam.orthographic = true;
        // The camera looks down 60 degrees and is turned 45 around the vertical, giving the
        // isometric view.
        cam.transform.localRotation = Quaternion.Euler(60f, 45f, 0f);
        // The camera backs off 60 units along its own view direction, so it looks straight at the
        // rig's origin wherever the rig moves. The far plane at 500 leaves room well past that.
        cam.transform.localPosition = cam.transform.localRotation * Vector3.back * 60f;
        cam.farClipPlane = 500f;
        Set(rig, "m_Camera", cam);
        var camControl = rig.gameObject.AddComponent<TG_IsometricCameraController>();
        Set(camControl, "m_IsometricCamera", rig);

        var astar = Add<AstarPath>("AstarPath");
        astar.scanOnStartup = false;

        // The map: the loader's ground on the Ground layer, its props and entities (bases, buildings).
        var mapManager = Add<TG_MapManager>("MapManager");
        var loader = BtGo("Map", mapManager.transform);
        // The ground mesh on the Ground layer, with its collider, is what the ground mask and the
        // world clicks' raycasts hit.
        loader.layer = LayerMask.NameToLayer("Ground");
        loader.AddComponent<MeshFilter>();
        loader.AddComponent<MeshRenderer>();
        loader.AddComponent<MeshCollider>();
        var mapLoader = loader.AddComponent<TG_MapLoader>();
        Set(mapLoader, "m_Persistents", BtPersistents);
        Set(mapLoader, "m_DefaultMapData", Bt<TG_SO_MapData>("Map_Forest"));
        Set(mapLoader, "m_AddEntityDatabase", Bt<TG_SO_BuildingAddEntityDatabase>("TG_SO_BuildingAddEntityDatabase"));
        Set(mapLoader, "m_PropsHolder", BtGo("Props", mapManager.transform).transform);
        Set(mapLoader, "m_EntitiesHolder", BtGo("Entities", mapManager.transform).transform);
        var pathfinding = Add<TG_PathfindingManager>("PathfindingManager");
        pathfinding.nodeSizeModifier = 1f;
        pathfinding.erosionIterations = 0;

        var canvas = Add<Canvas>("Canvas");
        Transform ui = canvas.transform;

        var signposts = Add<TG_SignpostManager>("SignpostManager");
        Set(signposts, "m_SignpostRuntimeSets", Bt<TG_SO_SignpostRuntimeSets>("RuntimeSets_Signposts"));
        Set(signposts, "m_BuildingRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_PlayerBuildings"));
        // These prefabs come from the builders registered in RegisterBattlePrefabs.
        signposts.waypointLinePrefab = Asset<GameObject>("Prefab_WaypointLine");
        signposts.signpostPrefab = Asset<GameObject>("Prefab_Signpost");
        signposts.lineWidth = 0.3f;
        signposts.pathOffset = new Vector3(0f, 0.2f, 0f);
        Set(signposts, "m_WaypointLinesHolder", BtGo("WaypointLines", signposts.transform).transform);
        Set(signposts, "signpostHolder", BtGo("Signposts", signposts.transform).transform);
        Set(signposts, "waypointHolder", BtGo("Waypoints", signposts.transform).transform);

        Set(mapManager, "m_MapLoader", mapLoader);
        Set(mapManager, "m_PathfindingManager", pathfinding);
        Set(mapManager, "m_SignpostManager", signposts);
        Set(mapManager, "m_IsometricCamera", rig);

        // One holder for both sides' units, shared by the player's and the enemies' managers.
        var units = BtGo("Units").transform;

        // The battle's singletons live for this scene only.
        var spells = Add<TG_SpellManager>("SpellManager");
        spells.singletonDestroyOnLoad = true;
        Set(spells, "m_GroundLayer", BtGroundMask);
        Set(spells, "m_BattleResources", BtMana);
        Set(spells, "m_Persistents", BtPersistents);

        var projectiles = Add<TG_ProjectileManager>("ProjectileManager");
        projectiles.singletonDestroyOnLoad = true;
        projectiles.projectileDatabase = Bt<TG_SO_ProjectileDatabase>("ProjectileDatabase");

        var mines = Add<TG_LandMineManager>("LandMineManager");
        mines.singletonDestroyOnLoad = true;
        Set(mines, "m_LandMineHolder", BtGo("LandMines", mines.transform).transform);
        Set(mines, "m_GroundLayer", BtGroundMask);

        var perks = Add<TG_PerkManager>("PerkManager");
        Set(perks, "m_PerkPersistent", Bt<TG_SO_PerkPersistent>("PerkPersistent"));
        var relics = Add<TG_RelicManager>("RelicManager");
        Set(relics, "m_RelicPersistents", Bt<TG_SO_RelicPersistents>("TG_SO_RelicPersistents"));
        Set(relics, "m_BattleSceneDebugger", BtDebugger);

        // ---- UI ----
        var viewers = BuildUnitModelViewerManager();
        // The HUD is built before the managers that need its parts, which it hands out through the
        // out arguments.
        var battling = BtBattlingUI(ui, rig, spells, viewers, out var cardArea, out var mulligan, out var enemyBaseUI, out var playerBaseUI, out var enrage, out var settingButton, out var inventoryButton);
        // The search includes inactive children, so the shortcut manager is found whether or not
        // its panel shows.
        Set(signposts, "m_SignpostShortcutManager", battling.GetComponentInChildren<TG_SignpostShortcutManager>(true));

        var players = Add<TG_PlayerBaseManager>("PlayerBaseManager");
        players.singletonDestroyOnLoad = true;
        Set(players, "m_BuildingRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_PlayerBuildings"));
        Set(players, "m_PlayerBaseUI", playerBaseUI);
        Set(players, "m_CardAreaUI", cardArea);
        Set(players, "m_MulliganButton", mulligan);
        Set(players, "m_UnitHolder", units);
        Set(players, "m_SquadSpawner", Bt<TG_SO_SquadSpawner>("SquadSpawner"));
        Set(players, "m_SpellManager", spells);
        Set(players, "m_Persistents", BtPersistents);
        Set(players, "m_PlayerResources", BtMana);
        Set(players, "m_GameParameter", BtGameParams);
        Set(players, "m_PerkPersistent", Bt<TG_SO_PerkPersistent>("PerkPersistent"));
        Set(players, "m_GlobalStatsMod", BtGlobalStats);
        Set(players, "m_BattleSceneDebuger", BtDebugger);

        var enemies = Add<TG_EnemiesManager>("EnemiesManager");
        Set(enemies, "m_BuildingRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_EnemyBuildings"));
        Set(enemies, "m_SquadSpawner", Bt<TG_SO_SquadSpawner>("SquadSpawner"));
        Set(enemies, "m_UnitsHolder", units);
        Set(enemies, "m_EnemyBaseUI", enemyBaseUI);
        Set(enemies, "m_Persistents", BtPersistents);
        Set(enemies, "m_GlobalStatsMod", BtGlobalStats);
        Set(enemies, "m_BattleSceneDebuger", BtDebugger);
        // The battle's state machine turns the enemy on when the battling starts.
        enemies.enabled = false;

        var loading = BtLoadingUI(ui);
        var start = BtStartUI(ui);
        var end = BtEndUI(ui);
        var pause = BtPauseUI(ui, canvas, viewers);
        var tutorial = BtTutorialUI(ui);

        // The designer's test panel: its buttons end the battle at once with a result.
        var test = Add<TG_BattleTest>("BattleTest", ui);
        test.persistents = BtPersistents;
        Add<Button>("TestWinButton", test.transform).onClick.AddListener(test.Win);
        Add<Button>("TestLoseButton", test.transform).onClick.AddListener(test.Lose);

        // The scene manager comes last among the managers because it takes every manager and UI
        // built above.
        var manager = Add<TG_BattleSceneManager>("BattleSceneManager");
        Set(manager, "m_IsometricCamera", rig);
        Set(manager, "m_IsometricCameraController", camControl);
        Set(manager, "m_EnemiesManager", enemies);
        Set(manager, "m_SpellManager", spells);
        Set(manager, "m_SignpostManager", signposts);
        Set(manager, "m_MapManager", mapManager);
        Set(manager, "m_RuntimeSetsDatabase", Bt<TG_SO_RuntimeSetsDatabase>("RuntimeSetsDatabase"));
        Set(manager, "m_InitialState", Bt<TG_SO_State>("BattleState_Loading"));
        Set(manager, "m_BattlingState", Bt<TG_SO_State>("BattleState_Battling"));
        Set(manager, "m_BattlePausedState", Bt<TG_SO_State>("BattleState_Paused"));
        Set(manager, "m_RemainInState", BtRemainState);
        Set(manager, "m_Canvas", canvas.gameObject);
        Set(manager, "m_BattlingUI", battling);
        Set(manager, "m_BattleLoadingUI", loading);
        Set(manager, "m_BattleStartUI", start);
        Set(manager, "m_BattleEndUI", end);
        Set(manager, "m_BattlePauseUI", pause);
        Set(manager, "m_SettingButton", settingButton);
        Set(manager, "m_InventoryButton", inventoryButton);
        Set(manager, "m_GameParameter", BtGameParams);
        Set(manager, "m_EnrageUI", enrage);
        Set(manager, "m_BattleTutorialUI", tutorial);
        Set(manager, "m_Persistents", BtPersistents);
        Set(manager, "m_PlayerResources", BtMana);
        Set(manager, "m_BattleSceneDebuger", BtDebugger);

        BuildTooltipManager(canvas);
        // Built after every other panel under the canvas, it is the last sibling and so draws over
        // them.
        BuildConfirmationUI(ui);
    }

    /// <summary>The battle's heads-up display: the top info bar, the resources bar with the hand, the
    /// signpost shortcuts, the footer's settings and inventory buttons, and the world-object UI holders.</summary>
    static TG_BattlingUI BtBattlingUI(Transform ui, TG_IsometricCamera rig, TG_SpellManager spells, TG_UnitModelViewerManager viewers,
        out TG_CardAreaUI cardArea, out TG_MulliganButton mulligan, out TG_BaseHealthUI enemyBaseUI, out TG_BaseHealthUI playerBaseUI,
        out TG_EnrageUIManager enrage, out Button settingButton, out Button inventoryButton)
    {
        var battling = Add<TG_BattlingUI>("BattlingUI", ui);
        Transform t = battling.transform;

        // World-object UIs under the rest of the HUD.
        var unitUIs = BtWorldUIManager<TG_UnitUIManager>("UnitUIManager", t, rig, "Prefab_UnitUI",
            Bt<TG_SO_UnitRuntimeSets>("RuntimeSets_PlayerUnits"), Bt<TG_SO_UnitRuntimeSets>("RuntimeSets_EnemyUnits"));
        var buildingUIs = BtWorldUIManager<TG_BuildingUIManager>("BuildingUIManager", t, rig, "Prefab_BuildingUI",
            Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_PlayerBuildings"), Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_EnemyBuildings"),
            Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_NeutralBuildings"));
        var signpostUIs = BtWorldUIManager<TG_SignpostUIManager>("SignpostUIManager", t, rig, "Prefab_SignpostUI",
            Bt<TG_SO_SignpostRuntimeSets>("RuntimeSets_Signposts"));
        Set(battling, "m_UnitUIManager", unitUIs);
        Set(battling, "m_BuildingUIManager", buildingUIs);
        Set(battling, "m_SignpostUIManager", signpostUIs);

        var info = BtGo("BattleInfoPanel", t);
        // These are screen pixels. On a 1920 by 1080 screen, 960 across is the middle and 1040 up
        // is near the top.
        BtAt(info.transform, 960f, 1040f);
        Set(battling, "m_BattleInfoPanel", info);
        playerBaseUI = BtBaseHealthUI("PlayerBaseHealth", info.transform);
        enemyBaseUI = BtBaseHealthUI("EnemyBaseHealth", info.transform);
        enrage = Add<TG_EnrageUIManager>("EnrageUI", info.transform);
        // The overlay is hidden until the enrage shows it.
        var overlay = BtGo("EnrageOverlay", enrage.transform, false);
        Set(enrage, "m_EnrageOverlay", overlay);
        var perkRow = Add<TG_PerkUIManager>("PerkUIManager", info.transform);
        Set(perkRow, "m_PerkPersistent", Bt<TG_SO_PerkPersistent>("PerkPersistent"));
        Set(perkRow, "m_PerkUIPrefab", Asset<GameObject>("Prefab_PerkUI"));
        Set(perkRow, "m_PerkUIHolder", BtGo("Perks", perkRow.transform).transform);
        Set(battling, "m_PerkUIManager", perkRow);
        var relicRow = Add<TG_RelicUIManager>("RelicUIManager", info.transform);
        Set(relicRow, "m_RelicPersistents", Bt<TG_SO_RelicPersistents>("TG_SO_RelicPersistents"));
        Set(relicRow, "m_RelicUIPrefab", Asset<GameObject>("Prefab_RelicUI"));
        Set(relicRow, "m_RelicUIHolder", BtGo("Relics", relicRow.transform).transform);

        // The resources bar: mana, the hand with its piles, the mulligan.
        var resources = BtGo("ResourcesPanel", t);
        BtAt(resources.transform, 960f, 0f);
        Set(battling, "m_ResourcesPanel", resources);
        var mana = Add<TG_ResourcesUI>("ManaUI", resources.transform);
        Set(mana, "m_BattleResources", BtMana);
        // ManaUI sits at 300, 60 on screen wherever its panel is, since BtAt sets the world
        // position.
        BtAt(mana, 300f, 60f);
        cardArea = Add<TG_CardAreaUI>("CardArea", resources.transform);
        Transform ca = cardArea.transform;
        var deck = BtGo("Deck", ca); BtAt(deck.transform, 150f, 100f);
        Set(cardArea, "m_DeckHolder", deck.transform);
        Set(cardArea, "m_DeckCountText", Add<Text>("Count", deck.transform));
        var discard = BtGo("DiscardPile", ca); BtAt(discard.transform, 1750f, 100f);
        Set(cardArea, "m_DiscardPileHolder", discard.transform);
        Set(cardArea, "m_DiscardCountText", Add<Text>("Count", discard.transform));
        var exhaust = BtGo("ExhaustPile", ca); BtAt(exhaust.transform, 1850f, 100f);
        Set(cardArea, "m_ExhaustPileHolder", exhaust.transform);
        Set(cardArea, "m_ExhaustCountText", Add<Text>("Count", exhaust.transform));
        var hand = Add<HorizontalLayoutGroup>("Hand", ca);
        BtAt(hand, 960f, 150f);
        Set(cardArea, "m_CardsHolder", hand.transform);
        Set(cardArea, "m_InHandLayoutGroup", hand);
        Set(cardArea, "m_SquadCardPrefab", Asset<GameObject>("Prefab_SquadCard"));
        Set(cardArea, "m_SpellCardPrefab", Asset<GameObject>("Prefab_SpellCard"));
        Set(cardArea, "m_UtilityCardPrefab", Asset<GameObject>("Prefab_UtilityCard"));
        var vfx = Add<TG_CardDraftingVfx>("CardDraftingVfx", ca);
        Set(vfx, "m_VfxPrefab", Asset<GameObject>("Prefab_CardDraftVfx"));
        Set(cardArea, "m_CardDraftingVfx", vfx);
        Set(cardArea, "m_GameParameters", BtGameParams);
        Set(cardArea, "m_SpellManager", spells);
        Set(cardArea, "m_UnitModelViewerManager", viewers);
        Set(battling, "m_CardAreaUI", cardArea);

        mulligan = Add<TG_MulliganButton>("MulliganButton", resources.transform);
        BtAt(mulligan, 1600f, 260f);
        Set(mulligan, "m_MulliganParameter", Bt<TG_SO_MulliganParameter>("MulliganParameter"));
        // The mulligan's button is on its own object, so clicking MulliganButton clicks that
        // button.
        Set(mulligan, "m_MainButton", mulligan.gameObject.AddComponent<Button>());
        Set(mulligan, "m_PlayerResource", BtMana);
        Set(battling, "m_MulliganButton", mulligan);

        // Signpost shortcuts: a button for each signpost with a choice moves the camera there.
        var shortcutsPanel = BtGo("SignpostShortcutsPanel", t);
        BtAt(shortcutsPanel.transform, 60f, 540f);
        Set(battling, "m_SignpostShortcutsPanel", shortcutsPanel);
        var shortcuts = Add<TG_SignpostShortcutManager>("SignpostShortcutManager", shortcutsPanel.transform);
        Set(shortcuts, "m_ButtonPrefab", Asset<GameObject>("Prefab_SignpostShortcutButton"));
        // The shortcut buttons go straight under the manager.
        Set(shortcuts, "m_ButtonsHolder", shortcuts.transform);
        Set(shortcuts, "m_IsometricCamera", rig);

        var footer = BtGo("FooterPanel", t);
        BtAt(footer.transform, 1820f, 1000f);
        Set(battling, "m_FooterPanel", footer);
        settingButton = Add<Button>("SettingButton", footer.transform);
        inventoryButton = Add<Button>("InventoryButton", footer.transform);

        // The notice is hidden until the cinematic camera is on.
        var notif = BtGo("CinematicCamNotif", t, false);
        Add<Text>("Text", notif.transform).text = "Cinematic camera";
        Set(battling, "m_CinematicCamNotif", notif);
        return battling;
    }

    static T BtWorldUIManager<T>(string name, Transform parent, TG_IsometricCamera rig, string prefab, params object[] sets) where T : Component
    {
        var manager = Add<T>(name, parent);
        // The list field is looked up as a private instance field on T's direct base class. T must
        // derive straight from the class that declares it; otherwise field is null and the next
        // line throws.
        var field = typeof(T).BaseType.GetField("m_RuntimeSetsList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // The list is made of the field's own declared type, and the sets are added through IList,
        // which rejects a set not of its element type. Unit UIs get two sets, building UIs three.
        var list = (System.Collections.IList)System.Activator.CreateInstance(field.FieldType);
        foreach (object set in sets) list.Add(set);
        field.SetValue(manager, list);
        Set(manager, "m_UIHolder", BtGo("UIs", manager.transform).transform);
        Set(manager, "m_UIPrefab", Asset<GameObject>(prefab));
        Set(manager, "m_IsometricCamera", rig);
        return manager;
    }

    static TG_BaseHealthUI BtBaseHealthUI(string name, Transform parent)
    {
        var health = Add<TG_BaseHealthUI>(name, parent);
        Set(health, "m_HealthText", Add<Text>("HealthText", health.transform));
        return health;
    }

    /// <summary>The loading banner: its animator's clip ends it by an animation event.</summary>
    static TG_BattleLoadingUI BtLoadingUI(Transform ui)
    {
        var loading = Add<TG_BattleLoadingUI>("BattleLoadingUI", ui);
        var panel = BtGo("LoadingPanel", loading.transform);
        Add<Text>("Text", panel.transform).text = "Loading...";
        Set(loading, "m_LoadingPanel", panel);
        loading.gameObject.AddComponent<Animator>().runtimeAnimatorController = Bt<RuntimeAnimatorController>("Anim_BattleLoading");
        return loading;
    }

    /// <summary>The start banner: hidden until shown, when its animator plays the clip whose event ends it.</summary>
    static TG_BattleStartUI BtStartUI(Transform ui)
    {
        var start = Add<TG_BattleStartUI>("BattleStartUI", ui);
        // The panel is the UI's own object, so showing the panel activates the whole UI.
        Set(start, "m_BattleStartPanel", start.gameObject);
        Add<Text>("Text", start.transform).text = "Battle start!";
        Set(start, "m_StartBattleClip", Bt<AudioClip>("Sfx_BattleStart"));
        start.gameObject.AddComponent<Animator>().runtimeAnimatorController = Bt<RuntimeAnimatorController>("Anim_BattleStart");
        // Inactive, so the banner stays hidden until the battle shows it.
        start.gameObject.SetActive(false);
        return start;
    }

    static TG_BattleEndUI BtEndUI(Transform ui)
    {
        var end = Add<TG_BattleEndUI>("BattleEndUI", ui);
        // The panel and both results start hidden, and the end shows the one that fits.
        var panel = BtGo("BattleEndPanel", end.transform, false);
        Set(end, "m_BattleEndPanel", panel);
        var win = BtGo("YouWin", panel.transform, false);
        Add<Text>("Text", win.transform).text = "Victory!";
        Set(end, "m_YouWinImage", win);
        var lose = BtGo("YouLose", panel.transform, false);
        Add<Text>("Text", lose.transform).text = "Defeat";
        Set(end, "m_YouLoseImage", lose);
        Set(end, "m_MapButton", Add<Button>("MapButton", panel.transform));
        Set(end, "m_WinClip", Bt<AudioClip>("Sfx_BattleWin"));
        Set(end, "m_LoseClip", Bt<AudioClip>("Sfx_BattleLose"));
        return end;
    }

    static TG_BattlePauseUI BtPauseUI(Transform ui, Canvas canvas, TG_UnitModelViewerManager viewers)
    {
        var pause = Add<TG_BattlePauseUI>("BattlePauseUI", ui);
        var panel = BtGo("PausePanel", pause.transform, false);
        Set(pause, "m_PausePanel", panel);
        var normal = BtGo("NormalPauseUI", panel.transform, false);
        Add<Text>("Text", normal.transform).text = "Paused";
        Set(pause, "m_NormalPauseUI", normal);
        Set(pause, "m_SettingsUI", BuildSettingsUI(panel.transform));
        Set(pause, "m_PlayerInventoryUI", BuildPlayerInventoryUI(panel.transform, canvas, viewers));
        Set(pause, "m_BattleSceneDebuger", BtDebugger);
        Set(pause, "m_Persistents", BtPersistents);
        Set(pause, "m_RelicPersistents", Bt<TG_SO_RelicPersistents>("TG_SO_RelicPersistents"));
        return pause;
    }

    static TG_BattleTutorialUI BtTutorialUI(Transform ui)
    {
        var tutorial = Add<TG_BattleTutorialUI>("BattleTutorialUI", ui);
        Transform t = tutorial.transform;
        Set(tutorial, "m_BattleTutorialSettings", Bt<TG_SO_BattleTutorialData>("TG_SO_BattleTutorialData"));
        var main = BtGo("MainPanel", t);
        Set(tutorial, "m_MainPanel", main);
        Set(tutorial, "m_PageUIPrefab", Asset<GameObject>("Prefab_TutorialPage"));
        Set(tutorial, "m_PageUIHolder", BtGo("Pages", main.transform).transform);
        Set(tutorial, "m_PrevButton", Add<Button>("PrevButton", main.transform));
        Set(tutorial, "m_NextButton", Add<Button>("NextButton", main.transform));
        Set(tutorial, "m_FinishButton", Add<Button>("FinishButton", main.transform));
        Set(tutorial, "m_PageText", Add<Text>("PageText", main.transform));
        var overlay = Add<Image>("Overlay", t);
        overlay.gameObject.SetActive(false);
        Set(tutorial, "m_OverlayImage", overlay);
        // A CanvasGroup at alpha 0 also hides the tutorial and its subtree from the screen
        // listing.
        Set(tutorial, "m_CanvasGroup", tutorial.gameObject.AddComponent<CanvasGroup>());
        // The tutorial starts inactive and stays hidden until shown.
        tutorial.gameObject.SetActive(false);
        return tutorial;
    }

    // ---- Prefabs ---------------------------------------------------------------------------------

    /// <summary>Projectiles fly on their own layer, which meets only the ground: they land on it, never on a
    /// unit's or a building's collider (hits are found by distance), as the project's collision matrix holds.</summary>
    public const int BattleProjectileLayer = 9;

    static void RegisterBattlePrefabs()
    {
        // The projectile layer ignores every one of the 32 layers except Ground, its own layer
        // included.
        for (int layer = 0; layer < 32; layer++)
            Physics.IgnoreLayerCollision(BattleProjectileLayer, layer, layer != LayerMask.NameToLayer("Ground"));

        // Only squad cards take a RawImage icon.
        AssetStore.RegisterPrefab("Prefab_SquadCard", () => BtCard<TG_SquadCardUI>("Prefab_SquadCard", true));
        AssetStore.RegisterPrefab("Prefab_SpellCard", () => BtCard<TG_SpellCardUI>("Prefab_SpellCard", false));
        AssetStore.RegisterPrefab("Prefab_UtilityCard", () => BtCard<TG_UtilityCardUI>("Prefab_UtilityCard", false));
        AssetStore.RegisterPrefab("Prefab_CardDraftVfx", () => Add<Image>("Prefab_CardDraftVfx").gameObject);

        // Signposts, their waypoints, direction markers and route lines.
        AssetStore.RegisterPrefab("Prefab_Signpost", () =>
        {
            var post = Add<TG_Signpost>("Prefab_Signpost");
            var col = post.gameObject.AddComponent<BoxCollider>();
            // A 1.5 by 3 by 1.5 box, raised by half its height so it stands on the post's origin
            // and spans 0 to 3 in height.
            col.size = new Vector3(1.5f, 3f, 1.5f);
            col.center = new Vector3(0f, 1.5f, 0f);
            Set(post, "signpostCollider", col);
            var model = BtGo("Model", post.transform);
            Set(post, "signpostRenderer", model.AddComponent<MeshRenderer>());
            var ways = post.gameObject.AddComponent<TG_WaypointController>();
            ways.signpostObject = model;
            post.waypointController = ways;
            // Builders run at the first request, after every registration, so one builder may ask
            // for a prefab registered below it.
            Set(post, "waypointPrefabs", Asset<GameObject>("Prefab_Waypoint"));
            Set(post, "waypointDirectionMarkerPrefabs", Asset<GameObject>("Prefab_WaypointDirectionMarker"));
            Set(post, "m_GameParameter", BtGameParams);
            post.textMesh = Add<TextMeshPro>("Number", post.transform);
            return post.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_Waypoint", () =>
        {
            var way = Add<TG_Waypoint>("Prefab_Waypoint");
            way.gameObject.AddComponent<MeshRenderer>();
            return way.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_WaypointDirectionMarker", () =>
        {
            var marker = BtGo("Prefab_WaypointDirectionMarker");
            Add<MeshRenderer>("Arrow", marker.transform);
            return marker;
        });
        AssetStore.RegisterPrefab("Prefab_WaypointLine", () => Add<LineRenderer>("Prefab_WaypointLine").gameObject);
        AssetStore.RegisterPrefab("Prefab_SignpostShortcutButton", () =>
        {
            var shortcut = Add<TG_SignpostShortcutButton>("Prefab_SignpostShortcutButton");
            Set(shortcut, "m_ShortcutButton", shortcut.gameObject.AddComponent<Button>());
            return shortcut.gameObject;
        });

        // World-object UIs: health bars with buff icons and floating texts, the signpost's timer.
        AssetStore.RegisterPrefab("Prefab_UnitUI", () =>
        {
            var bar = Add<TG_UnitUI>("Prefab_UnitUI");
            var panel = BtGo("MainPanel", bar.transform);
            Set(bar, "m_MainPanel", panel);
            Set(bar, "m_HealthBarHolder", panel.transform);
            Set(bar, "m_healthImage", Add<Image>("Health", panel.transform));
            var buffs = Add<TG_BuffUIManager>("Buffs", panel.transform);
            Set(buffs, "m_BuffIconPrefab", Asset<GameObject>("Prefab_BuffIcon"));
            Set(buffs, "m_BuffIconHolder", buffs.transform);
            Set(bar, "m_BuffUIManager", buffs);
            Set(bar, "m_MinScale", Vector3.one * 0.5f);
            Set(bar, "m_MaxScale", Vector3.one);
            return bar.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_BuildingUI", () =>
        {
            var bar = Add<TG_BuildingUI>("Prefab_BuildingUI");
            var panel = BtGo("MainPanel", bar.transform);
            Set(bar, "m_MainPanel", panel);
            Set(bar, "m_HealthImage", Add<Image>("Health", panel.transform));
            Set(bar, "m_IconImage", Add<Image>("Icon", panel.transform));
            var texts = Add<TG_TextSpawner>("Texts", panel.transform);
            Set(texts, "m_TextHolder", texts.transform);
            Set(texts, "m_TextPrefab", Asset<GameObject>("Prefab_FloatingText"));
            Set(bar, "m_TextSpawner", texts);
            Set(bar, "m_MinScale", Vector3.one * 0.5f);
            Set(bar, "m_MaxScale", Vector3.one);
            return bar.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_SignpostUI", () =>
        {
            var sign = Add<TG_SignpostUI>("Prefab_SignpostUI");
            var panel = BtGo("MainPanel", sign.transform);
            Set(sign, "m_MainPanel", panel);
            var timer = Add<TG_OverlayImageTimer>("Timer", panel.transform);
            Set(timer, "m_OverlayImage", Add<Image>("Overlay", timer.transform));
            Set(sign, "m_TimerImage", timer);
            Set(sign, "m_PointerImage", Add<Image>("Pointer", panel.transform).gameObject);
            Set(sign, "m_MinScale", Vector3.one * 0.5f);
            Set(sign, "m_MaxScale", Vector3.one);
            return sign.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_BuffIcon", () =>
        {
            var icon = Add<TG_BuffIcon>("Prefab_BuffIcon");
            Set(icon, "m_IconImage", icon.gameObject.AddComponent<Image>());
            Set(icon, "m_OverlayImage", Add<Image>("Overlay", icon.transform));
            return icon.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_FloatingText", () =>
        {
            var text = Add<TG_FloatingText>("Prefab_FloatingText");
            Set(text, "m_CanvasGroup", text.gameObject.AddComponent<CanvasGroup>());
            Set(text, "m_Text", text.gameObject.AddComponent<TextMeshProUGUI>());
            Set(text, "m_FloatDuration", 1.5f);
            return text.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_PerkUI", () =>
        {
            var perk = Add<TG_PerkUI>("Prefab_PerkUI");
            Set(perk, "m_PerkImage", perk.gameObject.AddComponent<Image>());
            Set(perk, "m_StackText", Add<Text>("Stack", perk.transform));
            Set(perk, "m_BattleIconNotif", perk.gameObject.AddComponent<TG_BattleIconNotif>());
            return perk.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_RelicUI", () =>
        {
            var relic = Add<TG_RelicUI>("Prefab_RelicUI");
            Set(relic, "m_RelicImage", relic.gameObject.AddComponent<Image>());
            Set(relic, "m_BattleIconNotif", relic.gameObject.AddComponent<TG_BattleIconNotif>());
            return relic.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_TutorialPage", () =>
        {
            var page = Add<TG_TutorialPageUI>("Prefab_TutorialPage");
            page.GetComponent<RectTransform>().sizeDelta = new Vector2(800f, 600f);
            Set(page, "m_TutorialImage", Add<Image>("Image", page.transform));
            Set(page, "m_TutorialText", Add<Text>("Text", page.transform));
            return page.gameObject;
        });

        // Squads and their units, one of each for either side.
        AssetStore.RegisterPrefab("Prefab_Squad_Player", () => BtSquadPrefab("Prefab_Squad_Player", "Prefab_Unit_Player", "RuntimeSets_PlayerSquads"));
        // Each side has its own squad and unit prefab, told apart by the unit's tag and its
        // runtime sets.
        AssetStore.RegisterPrefab("Prefab_Squad_Enemy", () => BtSquadPrefab("Prefab_Squad_Enemy", "Prefab_Unit_Enemy", "RuntimeSets_EnemySquads"));
        AssetStore.RegisterPrefab("Prefab_Unit_Player", () => BtUnitPrefab("Prefab_Unit_Player", "PlayerUnit", "RuntimeSets_PlayerUnits"));
        AssetStore.RegisterPrefab("Prefab_Unit_Enemy", () => BtUnitPrefab("Prefab_Unit_Enemy", "EnemyUnit", "RuntimeSets_EnemyUnits"));
        AssetStore.RegisterPrefab("Prefab_HitEffect", () => Add<ParticleSystem>("Prefab_HitEffect").gameObject);

        // Buildings as the maps' entity assets name them.
        AssetStore.RegisterPrefab("Prefab_PlayerBase", () => BtBuildingPrefab("Prefab_PlayerBase", "Building_PlayerBase", TG_Allegiance.PLAYER, 6f));
        // The size is the hitbox's edge: 6 for the bases, 4 for a village, 2 for a tower.
        AssetStore.RegisterPrefab("Prefab_EnemyBase", () => BtBuildingPrefab("Prefab_EnemyBase", "Building_EnemyBase", TG_Allegiance.ENEMY, 6f));
        AssetStore.RegisterPrefab("Prefab_Village", () => BtBuildingPrefab("Prefab_Village", "Building_Village", TG_Allegiance.NEUTRAL, 4f));
        AssetStore.RegisterPrefab("Prefab_Tower", () => BtBuildingPrefab("Prefab_Tower", "Building_Tower", TG_Allegiance.ENEMY, 2f));

        AssetStore.RegisterPrefab("Prefab_Projectile_Arrow", () => BtProjectilePrefab("Prefab_Projectile_Arrow"));
        AssetStore.RegisterPrefab("Prefab_Projectile_Bolt", () => BtProjectilePrefab("Prefab_Projectile_Bolt"));
        AssetStore.RegisterPrefab("Prefab_Landmine", () =>
        {
            var mine = Add<TG_LandMineController>("Prefab_Landmine");
            Set(mine, "m_LandMineRuntimeSets", Bt<TG_SO_LandMineRuntimeSets>("RuntimeSets_LandMines"));
            Set(mine, "m_RadiusRenderer", Add<MeshRenderer>("Radius", mine.transform).transform);
            return mine.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_MagicCircle", () =>
        {
            var circle = Add<TG_MagicCircle>("Prefab_MagicCircle");
            Set(circle, "m_ID", "MagicCircle");
            Set(circle, "m_ParticleAdjuster", circle.gameObject.AddComponent<TG_ParticleAdjuster>());
            return circle.gameObject;
        });
        // Fire waits 0.5 seconds before it takes effect; heal and bones wait 0.3.
        AssetStore.RegisterPrefab("Prefab_SpellEffect_Fire", () => BtSpellEffectPrefab("Prefab_SpellEffect_Fire", "Fire", 0.5f));
        AssetStore.RegisterPrefab("Prefab_SpellEffect_Heal", () => BtSpellEffectPrefab("Prefab_SpellEffect_Heal", "Heal", 0.3f));
        AssetStore.RegisterPrefab("Prefab_SpellEffect_Bones", () => BtSpellEffectPrefab("Prefab_SpellEffect_Bones", "Bones", 0.3f));
    }

    /// <summary>A hand card: its canvas and layout slot on the root (which takes the pointer), the card's face in
    /// the main panel. A squad card's icon is the RawImage its unit preview renders into.</summary>
    static GameObject BtCard<T>(string name, bool rawIcon) where T : TG_BattleCardUI
    {
        var card = Add<T>(name);
        Set(card, "m_Canvas", card.gameObject.AddComponent<Canvas>());
        Set(card, "m_LayoutElement", card.gameObject.AddComponent<LayoutElement>());
        Set(card, "m_CardSprites", Bt<TG_SO_CardUISettings>("TG_SO_CardUISettings"));
        Set(card, "m_Settings", Bt<TG_SO_Settings>("TG_SO_Settings"));
        Set(card, "m_BattleResources", BtMana);
        Set(card, "m_GameParameters", BtGameParams);
        var parts = card.gameObject.AddComponent<TG_CardComponents>();
        Set(card, "m_CardComponents", parts);
        var panel = BtGo("MainPanel", card.transform);
        Set(parts, "m_MainPanel", panel);
        // A squad card's icon is a RawImage and the others' an Image, each 128 pixels square.
        MaskableGraphic icon = rawIcon ? Add<RawImage>("Icon", panel.transform) : Add<Image>("Icon", panel.transform);
        icon.rectTransform.sizeDelta = new Vector2(128f, 128f);
        Set(parts, "m_CardIcon", icon);
        Set(parts, "m_NameText", Add<Text>("Name", panel.transform));
        Set(parts, "m_DescText", Add<Text>("Desc", panel.transform));
        Set(parts, "m_CostText", Add<Text>("Cost", panel.transform));
        Set(parts, "m_Highlighter", BtGo("Highlighter", panel.transform, false));
        Set(parts, "m_DisabledImage", Add<Image>("DisabledImage", panel.transform).gameObject);
        // Only squad cards show health, move speed and damage.
        if (card is TG_SquadCardUI)
        {
            Set(card, "m_HealthText", Add<Text>("Health", panel.transform));
            Set(card, "m_MoveSpeedText", Add<Text>("MoveSpeed", panel.transform));
            Set(card, "m_DamageText", Add<Text>("Damage", panel.transform));
        }
        return card.gameObject;
    }

    static GameObject BtSquadPrefab(string name, string unitPrefab, string sets)
    {
        var squad = Add<TG_Squad>(name);
        Set(squad, "m_UnitPrefab", Asset<GameObject>(unitPrefab));
        Set(squad, "m_SquadRuntimeSets", Bt<TG_SO_SquadRuntimeSets>(sets));
        return squad.gameObject;
    }

    /// <summary>A unit: its state machine, a kinematic body with its hitbox, the path follower, the animator and
    /// the four sprite parts in their container, and the pooled hit effects.</summary>
    static GameObject BtUnitPrefab(string name, string tag, string sets)
    {
        var unit = Add<TG_Unit>(name);
        GameObject go = unit.gameObject;
        // The tag marks the unit's side; below, "EnemyUnit" keeps enemies from the player's stat
        // mods.
        go.tag = tag;
        var body = go.AddComponent<Rigidbody>();
        // Kinematic and without gravity, so the path follower moves the unit rather than physics.
        // The body lets its collider take part in trigger events, which Unity sends only when one
        // side has a Rigidbody.
        body.isKinematic = true;
        body.useGravity = false;
        var hitbox = go.AddComponent<SphereCollider>();
        hitbox.radius = 0.8f;
        // Centred 0.8 up with radius 0.8, the sphere's bottom touches the unit's origin on the
        // ground.
        hitbox.center = new Vector3(0f, 0.8f, 0f);
        Set(unit, "m_MyCollider", hitbox);
        Set(unit, "m_Seeker", go.AddComponent<Seeker>());
        Set(unit, "m_AIPath", go.AddComponent<AIPath>());
        Set(unit, "m_AIDestinationSetter", go.AddComponent<AIDestinationSetter>());
        Set(unit, "m_MyAnimator", go.AddComponent<Animator>());
        var sprites = BtGo("Renderers", unit.transform).transform;
        Set(unit, "m_RendererContainerTransform", sprites);
        Set(unit, "m_HeadRenderer", Add<SpriteRenderer>("Head", sprites));
        Set(unit, "m_BodyRenderer", Add<SpriteRenderer>("Body", sprites));
        Set(unit, "m_ArmLRenderer", Add<SpriteRenderer>("ArmL", sprites));
        Set(unit, "m_ArmRRenderer", Add<SpriteRenderer>("ArmR", sprites));
        // Normal and critical hits show the same effect.
        Set(unit, "m_HitEffectPrefab", Asset<GameObject>("Prefab_HitEffect"));
        Set(unit, "m_CriticalHitEffectPrefab", Asset<GameObject>("Prefab_HitEffect"));
        Set(unit, "m_GameParameters", BtGameParams);
        // The player's relics and perks: only the player's units carry them.
        if (tag != "EnemyUnit") Set(unit, "m_GlobalStatsMod", BtGlobalStats);
        Set(unit, "m_UnitRuntimeSets", Bt<TG_SO_UnitRuntimeSets>(sets));
        Set(unit, "m_BattleResourcesPlayer", BtMana);
        Set(unit, "m_RemainInState", BtRemainState);
        return go;
    }

    /// <summary>A building: its hitbox and the wider trigger its squads walk out of, the renderer that sinks when
    /// it falls, its flag, effects and the point its projectiles leave from.</summary>
    static GameObject BtBuildingPrefab(string name, string data, TG_Allegiance side, float size)
    {
        var building = Add<TG_Building>(name);
        GameObject go = building.gameObject;
        Set(building, "m_BuildingData", Bt<TG_SO_Building>(data));
        Set(building, "m_CurrentAllegiance", side);
        var hitbox = go.AddComponent<BoxCollider>();
        // A cube with sides of length size, standing on the building's origin. For a base it is 6
        // wide and spans 0 to 6 in height.
        hitbox.size = new Vector3(size, size, size);
        hitbox.center = new Vector3(0f, size / 2f, 0f);
        Set(building, "m_BuildingCollider", hitbox);
        var spawn = Add<BoxCollider>("SpawnerTrigger", building.transform);
        spawn.gameObject.layer = 2; // Ignore Raycast: clicks go through to what lies under it
        spawn.isTrigger = true;
        // The trigger is one unit wider on each side across the ground, at the same height: 8 by 6
        // by 8 around a base.
        spawn.size = new Vector3(size + 2f, size, size + 2f);
        spawn.center = hitbox.center;
        Set(building, "m_SpawnerTriggerCollider", spawn);
        var visual = BtGo("Visual", building.transform);
        var renderer = BtGo("Renderer", visual.transform);
        renderer.AddComponent<MeshRenderer>();
        Set(building, "m_RendererHolder", renderer);
        Set(building, "m_AllegianceFlag", Add<MeshRenderer>("Flag", visual.transform));
        Set(building, "m_HauntedEffect", Add<ParticleSystem>("HauntedEffect", building.transform).gameObject);
        var destroyed = Add<ParticleSystem>("DestroyEffect", building.transform).gameObject;
        // The effect is hidden until the building falls.
        destroyed.SetActive(false);
        Set(building, "m_DestroyEffect", destroyed);
        var source = BtGo("ProjectileSource", building.transform);
        // Projectiles leave from the top of the hitbox.
        source.transform.localPosition = new Vector3(0f, size, 0f);
        building.projectileSource = source;
        Set(building, "m_PlayerColor", Color.green);
        Set(building, "m_EnemyColor", Color.red);
        Set(building, "m_NeutralColor", Color.white);
        Set(building, "m_GameParameter", BtGameParams);
        Set(building, "m_GlobalStatsMod", BtGlobalStats);
        Set(building, "m_PlayerRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_PlayerBuildings"));
        Set(building, "m_EnemyRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_EnemyBuildings"));
        Set(building, "m_NeutralRuntimeSets", Bt<TG_SO_BuildingRuntimeSets>("RuntimeSets_NeutralBuildings"));
        Set(building, "m_SignpostRuntimeSets", Bt<TG_SO_SignpostRuntimeSets>("RuntimeSets_Signposts"));
        Set(building, "m_BattleResourcesPlayer", BtMana);
        Set(building, "m_RemainInState", BtRemainState);
        return go;
    }

    /// <summary>A projectile: its hit radius, the body that carries it and lets it land on the ground.</summary>
    static GameObject BtProjectilePrefab(string name)
    {
        var shot = Add<TG_Projectile>(name);
        // This layer meets only the ground, as set in RegisterBattlePrefabs.
        shot.gameObject.layer = BattleProjectileLayer;
        var hit = shot.gameObject.AddComponent<SphereCollider>();
        hit.radius = 0.3f;
        Set(shot, "m_MyCollider", hit);
        var body = shot.gameObject.AddComponent<Rigidbody>();
        // Kinematic and without gravity, so physics neither moves nor drops the projectile.
        body.isKinematic = true;
        body.useGravity = false;
        Set(shot, "m_MyRigidbody", body);
        return shot.gameObject;
    }

    static GameObject BtSpellEffectPrefab(string name, string id, float delay)
    {
        var effect = Add<TG_SpellVisualEffect>(name);
        Set(effect, "m_ID", id);
        Set(effect, "m_activationDelay", delay);
        Set(effect, "m_ParticleAdjuster", effect.gameObject.AddComponent<TG_ParticleAdjuster>());
        Add<ParticleSystem>("Particles", effect.transform);
        return effect.gameObject;
    }
}
