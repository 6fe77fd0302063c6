// LevelEditorScene: the grid and AI editors with their brush, palette, theme, model, new-map, save/load,
// notification and window UIs, the camera, and the map previewer that carries a map into TG_BattleScene and
// back; the prefabs they instantiate; the props bundle's asset factory.
using Rensarex.FFT.IsometricCamera;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registers the editor scene's builder under its scene name, installs the bundle asset
    /// factory, and registers a factory for each prefab the editor's components instantiate by
    /// name. The scene builder below fetches those prefabs through Asset by the same names.
    /// </summary>
    static void RegisterLevelEditor()
    {
        // The builder method is passed as a delegate, so registering calls nothing;
        // LevelEditorScene only runs when the scene manager builds the scene.
        UnityEngine.SceneManagement.SceneManager.Register(TG_SceneNames.LEVELEDITOR, LevelEditorScene);

        // The props bundle names model data assets; each load is a fresh copy, as a bundle's assets are.
        AssetBundle.AssetFactory = (name, type) =>
        {
            // A name the store doesn't hold yields null, and that null goes back to the bundle
            // loader unchanged.
            Object asset = AssetStore.Get(name, type);
            if (asset == null) return null;
            // Instantiate gives each load its own copy, so changes to a loaded model never reach
            // the stored asset. Unity names a copy with a "(Clone)" suffix, so the next line
            // restores the requested name and lookups by name still match.
            Object copy = Object.Instantiate(asset);
            copy.name = name;
            return copy;
        };

        // Each prefab factory builds a bare root holding its component, then fills that
        // component's serialized fields through Set, adding only the children and widgets those
        // fields point at.
        AssetStore.RegisterPrefab("Prefab_GridPaint", () =>
        {
            var paint = Add<TG_GridPaint>("Prefab_GridPaint");
            // The toggle sits on the paint's own root, and the colour swatch is a child RawImage
            // named Swatch.
            Set(paint, "m_Toggle", paint.gameObject.AddComponent<Toggle>());
            Set(paint, "m_RawImage", Add<RawImage>("Swatch", paint.transform));
            return paint.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_ThemeSelectButton", () =>
        {
            var theme = Add<TG_ThemeSelectButton>("Prefab_ThemeSelectButton");
            Set(theme, "m_Button", theme.gameObject.AddComponent<Button>());
            Set(theme, "m_ButtonText", Add<Text>("Text", theme.transform));
            return theme.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_ModelViewer", () =>
        {
            var viewer = Add<TG_ModelViewer>("Prefab_ModelViewer");
            // The container carries TG_RotateProps, but the viewer stores only the container's
            // transform, not the rotator component.
            Set(viewer, "m_ModelContainer", Add<TG_RotateProps>("ModelContainer", viewer.transform).transform);
            var cam = Add<Camera>("Camera", viewer.transform);
            // With no rotation set, the camera faces +z from 5 units in front of the container and
            // 2 units up, in the viewer's local space.
            cam.transform.localPosition = new Vector3(0f, 2f, -5f);
            Set(viewer, "m_Camera", cam);
            return viewer.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_ModelUI", () =>
        {
            var model = Add<TG_ModelUI>("Prefab_ModelUI");
            Set(model, "m_Button", model.gameObject.AddComponent<Button>());
            Set(model, "m_ButtonMarker", Add<Image>("Marker", model.transform));
            Set(model, "m_ModelIconImage", Add<RawImage>("Icon", model.transform));
            Set(model, "m_ModelGirdSizeText", Add<Text>("Size", model.transform));
            return model.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_MapDataButton", () =>
        {
            var map = Add<TG_MapDataButton>("Prefab_MapDataButton");
            Set(map, "m_Button", map.gameObject.AddComponent<Button>());
            Set(map, "m_MapNameText", Add<Text>("Name", map.transform));
            return map.gameObject;
        });
        // The signpost and waypoint node prefabs are bare GameObjects; only the direction line
        // prefab carries a component, its LineRenderer.
        AssetStore.RegisterPrefab("Prefab_EditorSignpostNode", () => new GameObject("Prefab_EditorSignpostNode"));
        AssetStore.RegisterPrefab("Prefab_EditorWaypointNode", () => new GameObject("Prefab_EditorWaypointNode"));
        AssetStore.RegisterPrefab("Prefab_EditorDirectionLine", () => Add<LineRenderer>("Prefab_EditorDirectionLine").gameObject);
        // Blank models: the props, and the editor's stand-ins for the bases and buildings.
        foreach (string model in new[] { "Prefab_Prop_Tree", "Prefab_Prop_Rock", "Prefab_EditorBaseModel", "Prefab_EditorBuildingModel" })
        {
            // Each factory closes over this per-model string, so each registered prefab names its
            // object after its own model.
            string name = model;
            AssetStore.RegisterPrefab(name, () => new GameObject(name));
        }
    }

    // ---- Small pieces --------------------------------------------------------------------------

    static GameObject LeGo(string name, Transform parent, bool active = true)
    {
        // worldPositionStays is false, so the object keeps its default local position, rotation
        // and scale under the parent. A null parent leaves it a scene root, which the model
        // viewers' root relies on.
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        // The objects built inactive here are the ones that start hidden: the new-map, save and
        // load windows, the random range holder and the catalogue canvases.
        if (!active) go.SetActive(false);
        return go;
    }

    static Button LeButton(string name, Transform parent, string label)
    {
        var button = Add<Button>(name, parent);
        // The label is a child Text named Text, so each button's caption lives one level below it.
        Add<Text>("Text", button.transform).text = label;
        return button;
    }

    static InputField LeInput(string name, Transform parent)
    {
        return Add<InputField>(name, parent);
    }

    static Slider LeSlider(string name, Transform parent, out Text label)
    {
        var slider = Add<Slider>(name, parent);
        // The slider's value label is a child Text returned through out, so the caller can hand it
        // to the component that displays the value.
        label = Add<Text>("Value", slider.transform);
        return slider;
    }

    // ---- LevelEditorScene --------------------------------------------------------------------------

    static void LevelEditorScene()
    {
        // Without an EventSystem, the canvas buttons, toggles and sliders would get no pointer
        // input.
        Add<EventSystem>("EventSystem");
        // Played as the first scene, the editor holds the audio manager its test battle plays through.
        AudioManager();

        // A camera rig over the middle of a 10 x 10 map (2 units a cell), looking straight down; the middle
        // button drags it, as the left and right buttons edit.
        var rig = Add<TG_IsometricCamera>("CameraRig");
        rig.transform.position = new Vector3(10f, 0f, 10f);
        var cam = Add<Camera>("Main Camera", rig.transform);
        cam.gameObject.tag = "MainCamera";
        cam.orthographic = true;
        // The camera sits 50 units above the rig, turned 90 degrees about X so it looks straight
        // down at the map. Being orthographic, it shows no perspective.
        cam.transform.localPosition = new Vector3(0f, 50f, 0f);
        cam.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
        // The wiring runs one way down the chain: the rig gets the camera, the controller gets the
        // rig, and the editor manager later gets the controller.
        Set(rig, "m_Camera", cam);
        Set(rig, "m_DefaultZoom", 12f);
        var controller = rig.gameObject.AddComponent<TG_IsometricCameraController>();
        Set(controller, "m_IsometricCamera", rig);
        // Unity numbers mouse buttons 0 for left, 1 for right and 2 for middle.
        Set(controller, "m_DragMouseButton", 2);

        var canvas = Add<Canvas>("Canvas");
        // The canvas is sized 1920 by 1080, and every editor panel below is parented under it.
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, 1080f);
        Transform ui = canvas.transform;

        // Top bar: new, load, save, save as, autosave, the two editor modes and the map's name.
        var bar = LeGo("TopBar", ui).transform;
        var newMapButton = LeButton("NewMapButton", bar, "New map");
        var loadButton = LeButton("LoadButton", bar, "Load");
        var saveButton = LeButton("SaveButton", bar, "Save");
        var saveAsButton = LeButton("SaveAsButton", bar, "Save as");
        var autoSave = Add<Toggle>("AutoSaveToggle", bar);
        Add<Text>("Text", autoSave.transform).text = "Autosave";
        // Autosave starts switched off.
        autoSave.isOn = false;
        var gridButton = LeButton("GridEditorButton", bar, "Grid editor");
        var aiButton = LeButton("AIEditorButton", bar, "AI editor");
        var mapName = Add<Text>("MapNameText", bar);
        // The label starts as NEW MAP, and the editor manager receives this Text as m_MapNameText
        // at the end.
        mapName.text = "NEW MAP";

        // One texture database instance is handed to both the grid and the theme selector.
        var database = Asset<TG_SO_MapTextureDatabase>("TG_SO_MapTextureDatabase");
        var grid = Add<TG_GridManager>("Grid");
        Set(grid, "m_MapTextureDatabase", database);
        var marker = Add<TG_GridMarker>("GridMarker");
        marker.gameObject.AddComponent<MeshCollider>();
        Set(grid, "m_GridMarker", marker);
        // The grid gets two child holders, one set as m_PropsHolder and one as m_EntitiesHolder.
        Set(grid, "m_PropsHolder", LeGo("Props", grid.transform).transform);
        Set(grid, "m_EntitiesHolder", LeGo("Entities", grid.transform).transform);

        // Brushes: button i selects TG_BrushMode i.
        var brushes = Add<TG_BrushButtonsUI>("BrushButtons", ui);
        // Enum.GetValues returns the values sorted by value, and its length sets the button count,
        // so each brush mode gets exactly one button.
        var modes = (TG_BrushMode[])System.Enum.GetValues(typeof(TG_BrushMode));
        var brushButtons = new Button[modes.Length];
        for (int i = 0; i < modes.Length; i++)
        {
            // The index is copied on each pass. A lambda capturing i itself would read its final
            // value, modes.Length, in every listener: with three modes, every button would call
            // ChangeBrushMode(3).
            int mode = i;
            brushButtons[i] = LeButton("Brush_" + modes[i], brushes.transform, modes[i].ToString());
            // Each listener passes the index rather than the enum value, so it matches modes[i]
            // only while the values run 0, 1, 2 in order.
            brushButtons[i].onClick.AddListener(() => grid.ChangeBrushMode(mode));
        }
        Set(brushes, "m_BrushButtons", brushButtons);
        Set(grid, "m_BrushButtonsUI", brushes);

        var intensity = Add<TG_BrushIntensityUI>("BrushIntensity", ui);
        var holder = LeGo("IntensitySliderHolder", intensity.transform);
        Set(intensity, "m_IntensitySliderHolder", holder);
        // The slider's child Value text comes back through out and becomes the intensity readout.
        Set(intensity, "m_IntensitySlider", LeSlider("IntensitySlider", holder.transform, out Text intensityText));
        Set(intensity, "m_IntensitySliderText", intensityText);
        var randomToggle = Add<Toggle>("RandomIntensityToggle", intensity.transform);
        Add<Text>("Text", randomToggle.transform).text = "Random height";
        Set(intensity, "m_RandomIntensityToggle", randomToggle);
        var random = Add<TG_RandomSlider>("RandomSlider", intensity.transform);
        // The Range holder starts hidden and is made before the two sliders, which are placed
        // inside it through GetChild(0). That lookup relies on Range being the random slider's
        // first child.
        Set(random, "m_Holder", LeGo("Range", random.transform, false));
        Set(random, "m_MinSlider", LeSlider("MinSlider", random.transform.GetChild(0), out Text minText));
        Set(random, "m_MinSliderText", minText);
        Set(random, "m_MaxSlider", LeSlider("MaxSlider", random.transform.GetChild(0), out Text maxText));
        Set(random, "m_MaxSliderText", maxText);
        Set(intensity, "m_RandomSlider", random);
        Set(grid, "m_BrushIntensityUI", intensity);

        // The palettes: every tile of the 2 x 2 atlas for tops, its first column for sides.
        Set(grid, "m_TopTextureSelector", PaintSelector("TopPaints", ui, TG_GridPaintTextureSelector.PaintType.TOP));
        Set(grid, "m_SideTextureSelector", PaintSelector("SidePaints", ui, TG_GridPaintTextureSelector.PaintType.SIDE));

        var theme = Add<TG_ThemeSelectorUI>("ThemeSelector", ui);
        Set(theme, "m_ThemeButtonSelectPrefab", Asset<GameObject>("Prefab_ThemeSelectButton"));
        // Theme buttons are spawned directly under the selector itself, which also serves as their
        // holder.
        Set(theme, "m_ThemeButtonsHolder", theme.transform);
        Set(theme, "m_MapTextureDatabase", database);
        Set(theme, "m_GridManager", grid);

        // The catalogue managers and their 3D viewers sit under a scene root outside the canvas,
        // made with a null parent.
        var viewers = LeGo("ModelViewers", null).transform;
        // Spawn depth is passed as an offset that ModelCatalogue turns into a height: props get 0,
        // which gives y = -1000, and entities get 10000, which gives y = -11000. This keeps the
        // two catalogues' viewers 10000 units apart.
        Set(grid, "m_PropsViewerManager", ModelCatalogue("PropsCatalogue", ui, viewers, "TG_SO_PropsModelDataDatabase", 0f));
        Set(grid, "m_EntitiesViewerManager", ModelCatalogue("EntitiesCatalogue", ui, viewers, "TG_SO_EntitiesModelDataDatabase", 10000f));

        // AI editor: its panel and instruction, the signpost, waypoint and line nodes.
        var ai = Add<TG_AIEditorManager>("AIEditor");
        var aiPanel = LeGo("AIEditorUI", ui);
        Set(ai, "m_AIEditorUI", aiPanel);
        Set(ai, "m_InstructionText", Add<Text>("Instruction", aiPanel.transform));
        Set(ai, "m_SignpostNodePrefab", Asset<GameObject>("Prefab_EditorSignpostNode"));
        Set(ai, "m_WaypointNodePrefab", Asset<GameObject>("Prefab_EditorWaypointNode"));
        Set(ai, "m_DirectionLinePrefab", Asset<GameObject>("Prefab_EditorDirectionLine"));

        var newMap = Add<TG_NewMapUI>("NewMapUI", ui);
        Set(newMap, "m_NewMapButton", newMapButton);
        // The new-map window starts hidden and holds the width and height fields plus Create and
        // Cancel. The top bar's New map button is handed over as well.
        var newWindow = LeGo("NewMapWindow", newMap.transform, false);
        Set(newMap, "m_NewMapWindow", newWindow);
        Set(newMap, "m_MapWidth", LeInput("WidthField", newWindow.transform));
        Set(newMap, "m_MapHeight", LeInput("HeightField", newWindow.transform));
        Set(newMap, "m_CreateButton", LeButton("CreateButton", newWindow.transform, "Create"));
        Set(newMap, "m_CancelButton", LeButton("CancelButton", newWindow.transform, "Cancel"));

        // The save/load UI takes the four top-bar controls built earlier and owns two hidden
        // windows. One names a save; the other lists saved maps as buttons spawned from the
        // MapDataButton prefab under its Maps holder.
        var saveLoad = Add<TG_MapSaveLoadUI>("MapSaveLoadUI", ui);
        Set(saveLoad, "m_LoadButton", loadButton);
        Set(saveLoad, "m_SaveButton", saveButton);
        Set(saveLoad, "m_SaveAsButton", saveAsButton);
        Set(saveLoad, "m_AutoSaveToggle", autoSave);
        var saveWindow = LeGo("SaveWindow", saveLoad.transform, false);
        Set(saveLoad, "m_SaveWindow", saveWindow);
        Set(saveLoad, "m_SaveMapNameField", LeInput("MapNameField", saveWindow.transform));
        Set(saveLoad, "m_SaveConfirmButton", LeButton("ConfirmButton", saveWindow.transform, "Save"));
        Set(saveLoad, "m_SaveCancelButton", LeButton("CancelButton", saveWindow.transform, "Cancel"));
        var loadWindow = LeGo("LoadWindow", saveLoad.transform, false);
        Set(saveLoad, "m_LoadWindow", loadWindow);
        Set(saveLoad, "m_DataButtonHolder", LeGo("Maps", loadWindow.transform).transform);
        Set(saveLoad, "m_MapDataButtonPrefab", Asset<GameObject>("Prefab_MapDataButton"));
        Set(saveLoad, "m_LoadCancelButton", LeButton("CancelButton", loadWindow.transform, "Cancel"));
        Set(saveLoad, "m_LoadDeleteButton", LeButton("DeleteButton", loadWindow.transform, "Delete"));

        var notification = Add<TG_MapNotificationUI>("MapNotificationUI", ui);
        var notifWindow = LeGo("NotificationWindow", notification.transform, false);
        Set(notification, "m_NotificationWindow", notifWindow);
        // The notification window starts hidden, and a single Text carries its message.
        Set(notification, "m_NotifText", Add<Text>("Text", notifWindow.transform));

        // The previewer is kept across the test battle (a root, its buttons with it); the editor is not.
        var previewer = Add<TG_MapPreviewer>("TG_MapPreviewer");
        // The previewer gets both scene names: the editor to return to and the battle scene to
        // test the map in.
        Set(previewer, "m_LevelEditorSceneName", TG_SceneNames.LEVELEDITOR);
        Set(previewer, "m_SceneToTestName", TG_SceneNames.BATTLESCENE);
        Set(previewer, "m_TestMapButton", LeButton("TestMapButton", previewer.transform, "Test map"));
        Set(previewer, "m_QuitPreviewButton", LeButton("QuitPreviewButton", previewer.transform, "Quit preview"));

        // Built last, so what its Awake initialises has been built.
        var editor = Add<TG_LevelEditorManager>("TG_LevelEditorManager");
        // The editor manager is flagged to be destroyed when a scene loads, so unlike the
        // previewer it does not outlive the editor scene.
        editor.singletonDestroyOnLoad = true;
        // It receives the grid, the AI editor, the camera controller, the save/load, new-map and
        // notification UIs, and the mode buttons and name label from the top bar.
        Set(editor, "m_GridManager", grid);
        Set(editor, "m_AIEditorManager", ai);
        Set(editor, "m_IsometricCameraController", controller);
        Set(editor, "m_MapSaveLoadUI", saveLoad);
        Set(editor, "m_NewMapUI", newMap);
        Set(editor, "m_MapNotificationUI", notification);
        Set(editor, "m_GridEditorButton", gridButton);
        Set(editor, "m_AIEditorButton", aiButton);
        Set(editor, "m_MapNameText", mapName);
    }

    /// <summary>
    /// Both palettes read the same snow atlas with the same layout; the paint type is the only
    /// setting that differs between them.
    /// </summary>
    static TG_GridPaintTextureSelector PaintSelector(string name, Transform parent, TG_GridPaintTextureSelector.PaintType type)
    {
        var selector = Add<TG_GridPaintTextureSelector>(name, parent);
        Set(selector, "m_PaintType", type);
        Set(selector, "m_LevelTexture", Asset<Texture2D>("Atlas_Snow"));
        // A 2 by 2 atlas with a grid size of 1 and coordinates from (0, 0) to (1, 1) spans four
        // tiles.
        Set(selector, "m_TextureAtlasWidth", 2f);
        Set(selector, "m_TextureAtlasHeight", 2f);
        Set(selector, "m_TextureGridSize", 1f);
        Set(selector, "m_TextureStartCoordinate", Vector2.zero);
        Set(selector, "m_TextureEndCoordinate", Vector2.one);
        Set(selector, "m_GridPaintPrefab", Asset<GameObject>("Prefab_GridPaint"));
        Set(selector, "m_GridPaintsHolder", selector.transform);
        // The ToggleGroup lives on the selector, which is also the paints' holder. A ToggleGroup
        // lets at most one toggle in it be on at a time.
        Set(selector, "m_ToggelGroup", selector.gameObject.AddComponent<ToggleGroup>());
        return selector;
    }

    /// <summary>
    /// Builds one model catalogue. The manager lives under the viewers root, while its model
    /// buttons go on a hidden object under the UI parent that shares the catalogue's name.
    /// </summary>
    static TG_ModelViewerManager ModelCatalogue(string name, Transform parent, Transform viewers, string databaseName, float viewerY)
    {
        var manager = Add<TG_ModelViewerManager>(name, viewers);
        Set(manager, "modelDataDatabase", Asset<TG_SO_ModelDataDatabase>(databaseName));
        Set(manager, "m_ModelViewerPrefab", Asset<GameObject>("Prefab_ModelViewer"));
        Set(manager, "m_ModelsViewerHolder", manager.transform);
        // The worked values: viewerY 0 gives -1000 - 0 = -1000, and viewerY 10000 gives -1000 -
        // 10000 = -11000.
        Set(manager, "m_SpawnPosY", -1000f - viewerY);
        var canvas = LeGo(name, parent, false);
        Set(manager, "m_ModelUICanvas", canvas);
        Set(manager, "m_ModelUIPrefab", Asset<GameObject>("Prefab_ModelUI"));
        Set(manager, "m_ModelUIHolder", canvas.transform);
        return manager;
    }
}
