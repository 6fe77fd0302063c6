// TG_MainMenu: the menu, save slots, commander and scenario selection with the deck preview, settings,
// credits and banners, wired as the designer would; and the prefabs the menu instantiates.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    // ---- Small pieces --------------------------------------------------------------------------

    static GameObject MmGo(string name, Transform parent = null, bool active = true)
    {
        // Works like LeGo, but a null parent is skipped rather than passed to SetParent, and the
        // parent is optional; either way the object stays a scene root.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    static Text MmText(string name, Transform parent, string text)
    {
        // Creates a Text child and sets its string in one step, so each caption reads as a single
        // call.
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    // ---- Prefabs ---------------------------------------------------------------------------------

    public static void RegisterMainMenuPrefabs()
    {
        // The save slot and commander prefabs come from the named builder methods below; the
        // remaining prefabs are built inline.
        AssetStore.RegisterPrefab("Prefab_SaveSlotButton", SaveSlotButtonPrefab);
        AssetStore.RegisterPrefab("Prefab_CommanderButton", CommanderButtonPrefab);
        AssetStore.RegisterPrefab("Prefab_StarterRelicIcon", () =>
        {
            var icon = Add<TG_StarterRelicIconScript>("Prefab_StarterRelicIcon");
            // The relic icon's fields are public, so they are assigned directly rather than
            // through Set.
            icon.chosenBGIcon = Add<Image>("ChosenBG", icon.transform);
            icon.relicIcon = Add<Image>("Icon", icon.transform);
            icon.relicButton = icon.gameObject.AddComponent<Button>();
            return icon.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_LevelUpRewardsIcon", () =>
        {
            var icon = Add<TG_LevelUpRewardsIconScript>("Prefab_LevelUpRewardsIcon");
            // The rewards icon's own Image is its background, and the unlocked icon is a separate
            // child image.
            icon.gameObject.AddComponent<Image>();
            icon.unlockedIconImage = Add<Image>("UnlockedIcon", icon.transform);
            return icon.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_CreditContent", () =>
        {
            var content = Add<TG_CreditContentUI>("Prefab_CreditContent");
            Set(content, "m_TitleText", Add<Text>("Title", content.transform));
            Set(content, "m_MembersText", Add<Text>("Members", content.transform));
            return content.gameObject;
        });
        // Shared with every inventory, shop and tooltip: the card buttons, the unit preview and the text tooltip.
        AssetStore.RegisterPrefab("Prefab_SquadInventoryButton", () => InventoryCard<TG_SquadInventoryButton>("Prefab_SquadInventoryButton", null, true).gameObject);
        AssetStore.RegisterPrefab("Prefab_SpellInventoryButton", () => InventoryCard<TG_SpellInventoryButton>("Prefab_SpellInventoryButton", null, false).gameObject);
        AssetStore.RegisterPrefab("Prefab_UtilityInventoryButton", () => InventoryCard<TG_UtilityInventoryButton>("Prefab_UtilityInventoryButton", null, false).gameObject);
        AssetStore.RegisterPrefab("Prefab_RelicInventoryButton", () => InventoryCard<TG_RelicInventoryButton>("Prefab_RelicInventoryButton", null, false).gameObject);
        AssetStore.RegisterPrefab("Prefab_UnitModel", () => Add<TG_UnitModel>("Prefab_UnitModel").gameObject);
        AssetStore.RegisterPrefab("Prefab_UnitModelViewer", () =>
        {
            var viewer = Add<TG_UnitModelViewer>("Prefab_UnitModelViewer");
            // Both viewer prefabs fetch Prefab_UnitModel by name; it is registered just above in
            // this method.
            Set(viewer, "m_UnitModelPrefab", Asset<GameObject>("Prefab_UnitModel"));
            return viewer.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_SquadModelViewer", () =>
        {
            var viewer = Add<TG_SquadModelViewer>("Prefab_SquadModelViewer");
            Set(viewer, "m_UnitModelPrefab", Asset<GameObject>("Prefab_UnitModel"));
            return viewer.gameObject;
        });
        AssetStore.RegisterPrefab("Prefab_TooltipText", () =>
        {
            var tip = Add<TG_TooltipTextUI>("Prefab_TooltipText");
            Set(tip, "m_CanvasGroup", tip.gameObject.AddComponent<CanvasGroup>());
            Set(tip, "m_TitleText", Add<Text>("Title", tip.transform));
            Set(tip, "m_DescText", Add<Text>("Desc", tip.transform));
            Set(tip, "m_FlavorText", Add<Text>("Flavor", tip.transform));
            return tip.gameObject;
        });
    }

    /// <summary>A save slot: the main button over either the filled panel (with delete) or the empty one.</summary>
    static GameObject SaveSlotButtonPrefab()
    {
        var slot = Add<TG_SaveSlotButton>("Prefab_SaveSlotButton");
        Set(slot, "m_CommanderDatabase", Asset<TG_SO_CommanderDatabase>("TG_SO_CommanderDatabase"));
        Set(slot, "m_MainButton", Add<Button>("MainButton", slot.transform));
        // The filled panel starts hidden and the empty one active, so a fresh slot shows "Empty
        // slot".
        var fill = MmGo("FillSlotPanel", slot.transform, false);
        Set(slot, "m_FillSlotPanel", fill);
        Set(slot, "m_CommanderImage", Add<Image>("CommanderImage", fill.transform));
        Set(slot, "m_SaveNameText", Add<Text>("SaveNameText", fill.transform));
        // The delete button sits inside the filled panel, so it is hidden whenever that panel is.
        Set(slot, "m_DeleteButton", Add<Button>("DeleteButton", fill.transform));
        var empty = MmGo("EmptySlotPanel", slot.transform);
        Set(slot, "m_EmptySlotPanel", empty);
        MmText("Text", empty.transform, "Empty slot");
        return slot.gameObject;
    }

    /// <summary>A commander card: a toggle of the selection group, and the button that the arrows click,
    /// hooked in the prefab (a persistent call, so copies keep it) to turn the toggle on.</summary>
    static GameObject CommanderButtonPrefab()
    {
        var card = Add<TG_CommanderButton>("Prefab_CommanderButton");
        // The field name m_Togggle is used as it stands. The toggle sits on the card's root,
        // beside the button added next.
        Set(card, "m_Togggle", card.gameObject.AddComponent<Toggle>());
        var hook = card.gameObject.AddComponent<ButtonPersistentCall>();
        // The hook only stores the button, the card and the method name. nameof keeps that string
        // in step if InvokeButtonFunctions is renamed.
        hook.Wire(card.gameObject.AddComponent<Button>(), card, nameof(TG_CommanderButton.InvokeButtonFunctions));
        Set(card, "m_MainImage", Add<Image>("MainImage", card.transform));
        Set(card, "m_LockedOverlayImage", Add<Image>("LockedOverlay", card.transform));
        // SelectedMarker is built active; the other visuals are child images of the card.
        Set(card, "m_SelectedMarker", MmGo("SelectedMarker", card.transform));
        return card.gameObject;
    }

    /// <summary>An inventory card: card components and the card's buttons on the root, with the hover trigger.
    /// The squad card's icon is the RawImage its unit preview renders into.</summary>
    public static T InventoryCard<T>(string name, Transform parent, bool rawIcon) where T : TG_ItemInventoryButton
    {
        // A null parent makes a root card for a prefab; a transform nests the card inside a screen
        // instead.
        var card = Add<T>(name, parent);
        Transform t = card.transform;
        Set(card, "eventTrigger", card.gameObject.AddComponent<EventTrigger>());
        Set(card, "m_CardSprites", Asset<TG_SO_CardUISettings>("TG_SO_CardUISettings"));
        Set(card, "m_Settings", Asset<TG_SO_Settings>("TG_SO_Settings"));

        var parts = card.gameObject.AddComponent<TG_CardComponents>();
        Set(card, "m_CardComponents", parts);
        // The cast gives both branches of the conditional a common type, MaskableGraphic, the base
        // class of RawImage and Image. Without it, the conditional expression would have no type.
        Set(parts, "m_CardIcon", rawIcon ? (MaskableGraphic)Add<RawImage>("Icon", t) : Add<Image>("Icon", t));
        Set(parts, "m_NameText", Add<Text>("Name", t));
        Set(parts, "m_DescText", Add<Text>("Desc", t));
        Set(parts, "m_CostText", Add<Text>("Cost", t));
        // DisabledImage is built hidden, and the stored field is its GameObject rather than the
        // Image component.
        var disabled = Add<Image>("DisabledImage", t);
        disabled.gameObject.SetActive(false);
        Set(parts, "m_DisabledImage", disabled.gameObject);

        // The general UI component sits on the card's root, and its button fields are public, so
        // they are assigned directly.
        var ui = card.gameObject.AddComponent<TG_ItemInventoryGeneralUI>();
        Set(card, "m_ItemInventoryUI", ui);
        ui.cardButton = Add<Button>("CardButton", t);
        ui.draftButton = Add<Button>("DraftButton", t);
        ui.infoButton = Add<Button>("InfoButton", t);
        ui.discardButton = Add<Button>("DiscardButton", t);
        ui.cardPricePanel = MmGo("CardPricePanel", t);
        // The buy button and its price text sit inside the price panel, so hiding the panel hides
        // both.
        ui.buyButton = Add<Button>("BuyButton", ui.cardPricePanel.transform);
        ui.buyPriceText = Add<Text>("BuyPrice", ui.cardPricePanel.transform);
        // After this loop, only the card button is visible; the draft, info and discard buttons
        // and the price panel start hidden.
        foreach (var hidden in new[] { ui.draftButton.gameObject, ui.infoButton.gameObject, ui.discardButton.gameObject, ui.cardPricePanel })
            hidden.SetActive(false);
        return card;
    }

    // ---- Shared pieces of other screens too ------------------------------------------------------

    /// <summary>The unit previews' pool, far below the scene so no camera sees another's model.</summary>
    public static TG_UnitModelViewerManager BuildUnitModelViewerManager()
    {
        var pool = Add<TG_UnitModelViewerManager>("UnitModelViewerManager");
        // Unit previews sit at y = -1000, the commander Spine viewer at -2000 and squad previews
        // spawn at -3000, each band 1000 units from the next.
        pool.transform.position = new Vector3(0f, -1000f, 0f);
        Set(pool, "m_ModelViewerPrefab", Asset<GameObject>("Prefab_UnitModelViewer"));
        Set(pool, "m_ModelsViewerHolder", pool.transform);
        return pool;
    }

    /// <summary>The whole-squad previews of the detail panels, below the unit previews' row.</summary>
    public static TG_SquadModelViewerManager BuildSquadModelViewerManager()
    {
        var pool = Add<TG_SquadModelViewerManager>("SquadModelViewerManager");
        Set(pool, "m_ModelViewerPrefab", Asset<GameObject>("Prefab_SquadModelViewer"));
        Set(pool, "m_ModelsViewerHolder", pool.transform);
        // Unlike the unit pool, which moves its root, this pool sets a spawn height and leaves its
        // root at the origin.
        Set(pool, "m_SpawnPosY", -3000f);
        return pool;
    }

    /// <summary>A card's detail view: the large preview card of each type, the detail panel of each type
    /// (their stat texts are blank widgets) and the command button that discard and upgrade label.</summary>
    public static TG_ItemDetailInfoUI BuildItemDetailInfoUI(string name, Transform parent, float pivotX = 0f)
    {
        var ui = Add<TG_ItemDetailInfoUI>(name, parent);
        Transform t = ui.transform;
        var rect = ui.GetComponent<RectTransform>();
        // A pivotX of 0 puts the pivot on the panel's left edge and 1 on its right, with the
        // vertical pivot in the middle. The upgrade panel uses 0 for its left choice and 1 for its
        // right.
        rect.pivot = new Vector2(pivotX, 0.5f);
        Set(ui, "choiceRectTransform", rect);
        // There is one large preview card each for squads, spells and utilities; relics get a
        // detail panel but no large preview here.
        Set(ui, "m_LargeSquadPreviewButton", InventoryCard<TG_SquadInventoryButton>("SquadPreview", t, true));
        Set(ui, "m_LargeSpellPreviewButton", InventoryCard<TG_SpellInventoryButton>("SpellPreview", t, false));
        Set(ui, "m_LargeUtilityPreviewButton", InventoryCard<TG_UtilityInventoryButton>("UtilityPreview", t, false));
        var squad = Add<TG_Inventory_SquadDetailUI>("SquadDetail", t);
        squad.squadModelViewImage = Add<RawImage>("SquadModelView", squad.transform);
        // The squad model view is a 400 by 300 RawImage inside the squad detail panel.
        squad.squadModelViewImage.rectTransform.sizeDelta = new Vector2(400f, 300f);
        Set(ui, "m_SquadCardDetailUI", squad);
        Set(ui, "m_SpellCardDetailUI", Add<TG_Inventory_SpellDetailUI>("SpellDetail", t));
        Set(ui, "m_UtilityCardDetailUI", Add<TG_Inventory_UtilityDetailUI>("UtilityDetail", t));
        Set(ui, "m_RelicCardDetailUI", Add<TG_Inventory_RelicDetailUI>("RelicDetail", t));
        var command = Add<Button>("CommandButton", t);
        Set(ui, "commandButton", command);
        Set(ui, "commandButtonText", Add<Text>("Text", command.transform));
        // Only the upgrade choices give the full-detail button an action; it starts hidden.
        var fullDetail = Add<Button>("FullDetailButton", t);
        fullDetail.gameObject.SetActive(false);
        Set(ui, "fullDetailButton", fullDetail);
        return ui;
    }

    /// <summary>The tooltip singleton under the canvas: the pooled text tooltips and the card preview.</summary>
    public static TG_TooltipManager BuildTooltipManager(Canvas canvas)
    {
        var tips = Add<TG_TooltipManager>("TooltipManager", canvas.transform);
        // The tooltip manager is flagged to be destroyed on scene load, like the confirmation
        // dialog below.
        tips.singletonDestroyOnLoad = true;
        Set(tips, "m_MainCanvas", canvas);
        var holder = MmGo("Tooltips", tips.transform).GetComponent<RectTransform>();
        Set(tips, "m_AllTooltipsHolder", holder);
        // Text tooltips get their own holder inside the shared holder, and the card tooltip is
        // built as that holder's sibling.
        Set(tips, "m_TextTooltipsHolder", MmGo("TextTooltips", holder).GetComponent<RectTransform>());
        Set(tips, "m_TooltipPrefab", Asset<GameObject>("Prefab_TooltipText"));

        var cardTip = Add<TG_TooltipCardUI>("CardTooltip", holder);
        Set(cardTip, "m_CanvasGroup", cardTip.gameObject.AddComponent<CanvasGroup>());
        // Four preview cards, one per card type, are children of the card tooltip, and the tooltip
        // itself is hidden once they are built.
        cardTip.SquadPreviewCard = InventoryCard<TG_SquadInventoryButton>("SquadPreviewCard", cardTip.transform, true);
        cardTip.SpellPreviewCard = InventoryCard<TG_SpellInventoryButton>("SpellPreviewCard", cardTip.transform, false);
        cardTip.UtilityPreviewCard = InventoryCard<TG_UtilityInventoryButton>("UtilityPreviewCard", cardTip.transform, false);
        cardTip.RelicPreviewCard = InventoryCard<TG_RelicInventoryButton>("RelicPreviewCard", cardTip.transform, false);
        cardTip.gameObject.SetActive(false);
        Set(tips, "m_ActiveCardTooltip", cardTip);
        return tips;
    }

    /// <summary>The confirmation dialog singleton: its panel starts hidden.</summary>
    public static TG_ConfirmationUI BuildConfirmationUI(Transform parent)
    {
        var confirm = Add<TG_ConfirmationUI>("ConfirmationUI", parent);
        confirm.singletonDestroyOnLoad = true;
        // Only the main panel is hidden; the confirmation root stays active.
        var panel = MmGo("MainPanel", confirm.transform, false);
        Set(confirm, "m_MainPanel", panel);
        Set(confirm, "m_ContentText", Add<Text>("ContentText", panel.transform));
        Set(confirm, "m_YesButton", Add<Button>("YesButton", panel.transform));
        Set(confirm, "m_NoButton", Add<Button>("NoButton", panel.transform));
        return confirm;
    }

    /// <summary>The settings window (hidden): each setting a row with its value text and arrows or slider.</summary>
    public static TG_SettingsUI BuildSettingsUI(Transform parent)
    {
        var settings = Add<TG_SettingsUI>("SettingsUI", parent);
        Set(settings, "SO_Settings", Asset<TG_SO_Settings>("TG_SO_Settings"));
        Set(settings, "m_BackButton", Add<Button>("BackButton", settings.transform));
        Set(settings, "m_MainMenuButton", Add<Button>("MainMenuButton", settings.transform));
        // Six rows are built, and only Music and Sfx are slider rows.
        Set(settings, "m_GraphicQualitySC", SettingRow("GraphicQuality", settings.transform, false));
        Set(settings, "m_ScreenResolutionSC", SettingRow("ScreenResolution", settings.transform, false));
        Set(settings, "m_FullscreenSC", SettingRow("Fullscreen", settings.transform, false));
        Set(settings, "m_MusicSC", SettingRow("Music", settings.transform, true));
        Set(settings, "m_SfxSC", SettingRow("Sfx", settings.transform, true));
        Set(settings, "m_LanguageSC", SettingRow("Language", settings.transform, false));
        // The window is built and wired first, then hidden as a whole.
        settings.gameObject.SetActive(false);
        return settings;
    }

    static TG_SettingsUI.TG_SettingComponent SettingRow(string name, Transform parent, bool slider)
    {
        Transform row = MmGo(name, parent).transform;
        // TG_SettingComponent is created with new and filled in place rather than added to a
        // GameObject; only its widgets live under the row.
        var sc = new TG_SettingsUI.TG_SettingComponent { m_UseSlider = slider, m_ValueText = Add<Text>("Value", row) };
        // A slider row gets only the slider, and an arrow row only the previous and next buttons.
        // The other fields stay unset, and m_UseSlider records which kind of row it is.
        if (slider) sc.m_Slider = Add<Slider>("Slider", row);
        else
        {
            sc.m_PrevButton = Add<Button>("PrevButton", row);
            sc.m_NextButton = Add<Button>("NextButton", row);
        }
        return sc;
    }

    /// <summary>A card detail panel (hidden): base and upgrade details, the upgrade choices and the arrow.</summary>
    public static TG_InfoPanel BuildInfoPanel(Transform parent, TG_UnitModelViewerManager viewers, TG_SquadModelViewerManager squadViewers)
    {
        var info = Add<TG_InfoPanel>("InfoPanel", parent);
        // Both viewer pools come from the caller, so the panel shares them with the screen that
        // built it.
        info.unitModelViewerManager = viewers;
        info.squadModelViewerManager = squadViewers;
        info.squadButtonPrefab = Asset<GameObject>("Prefab_SquadInventoryButton");
        info.spellButtonPrefab = Asset<GameObject>("Prefab_SpellInventoryButton");
        info.utilityButtonPrefab = Asset<GameObject>("Prefab_UtilityInventoryButton");
        Set(info, "backButton", Add<Button>("BackButton", info.transform));
        // Both detail views use the default pivot of 0; the upgrade view starts hidden while the
        // base view shows.
        info.baseDetailInfoUI = BuildItemDetailInfoUI("BaseDetail", info.transform);
        info.upgradeDetailInfoUI = BuildItemDetailInfoUI("UpgradeDetail", info.transform);
        info.upgradeDetailInfoUI.gameObject.SetActive(false);
        // The hidden upgrade-choices object also serves as the holder the choices go under.
        var choices = MmGo("UpgradeChoices", info.transform, false);
        Set(info, "upgradeChoiceObject", choices);
        Set(info, "upgradeChoiceHolderTransform", choices.transform);
        Set(info, "arrowImage", Add<Image>("Arrow", info.transform).gameObject);
        info.gameObject.SetActive(false);
        return info;
    }

    /// <summary>What every inventory screen (the player inventory, the shop) reads: parameters, the card and relic
    /// databases, the relic persistents and the canvas.</summary>
    public static void WireInventoryBase(TG_InventoryBaseUI ui, Canvas canvas)
    {
        ui.gameParameters = Asset<TG_SO_GameParameters>("TG_SO_GameParameters");
        SetCardDatabases(ui);
        Set(ui, "m_RelicPersistents", Asset<TG_SO_RelicPersistents>("TG_SO_RelicPersistents"));
        ui.canvasMain = canvas;
    }

    /// <summary>The player inventory (hidden): tab and type-filter toggle groups, the card grid, the card
    /// prefabs and the unit previews, the card detail panel (browse and discard) and the upgrade panel.</summary>
    public static TG_PlayerInventoryUI BuildPlayerInventoryUI(Transform parent, Canvas canvas, TG_UnitModelViewerManager viewers)
    {
        var inv = Add<TG_PlayerInventoryUI>("PlayerInventoryUI", parent);
        Transform t = inv.transform;
        // The shared inventory wiring runs first, then the player-inventory-only fields are set.
        WireInventoryBase(inv, canvas);
        inv.unitModelViewerManager = viewers;
        inv.squadButtonPrefab = Asset<GameObject>("Prefab_SquadInventoryButton");
        inv.spellButtonPrefab = Asset<GameObject>("Prefab_SpellInventoryButton");
        inv.utilityButtonPrefab = Asset<GameObject>("Prefab_UtilityInventoryButton");
        inv.relicButtonPrefab = Asset<GameObject>("Prefab_RelicInventoryButton");
        inv.exitButton = Add<Button>("ExitButton", t);

        var tabs = Add<ToggleGroup>("Tabs", t);
        // One toggle in each group starts on: the deck tab among the tabs and the All filter among
        // the filters.
        inv.m_DeckTabButton = GroupToggle("DeckTab", tabs, true);
        inv.m_RelicTabButton = GroupToggle("RelicTab", tabs, false);
        var filters = Add<ToggleGroup>("TypeFilterGroup", t);
        // The filter group is stored as its GameObject, not as the ToggleGroup component.
        Set(inv, "m_TypeFilterGroup", filters.gameObject);
        Set(inv, "m_AllCardFilter", GroupToggle("AllFilter", filters, true));
        Set(inv, "m_SquadCardFilter", GroupToggle("SquadFilter", filters, false));
        Set(inv, "m_SpellCardFilter", GroupToggle("SpellFilter", filters, false));
        Set(inv, "m_UtilityCardFilter", GroupToggle("UtilityFilter", filters, false));

        var slots = Add<TG_SlotPanel>("SlotPanel", t);
        slots.deckGroup = MmGo("Deck", slots.transform).transform;
        slots.relicGroup = MmGo("Relics", slots.transform).transform;
        Set(inv, "slotPanel", slots);

        // The squad viewer pool made here is shared by the info panel and the upgrade panel, while
        // the unit pool comes from the caller.
        var squadViewers = BuildSquadModelViewerManager();
        Set(inv, "infoPanel", BuildInfoPanel(t, viewers, squadViewers));

        // The upgrade screen (rest): the owned card between its two choices, which slide out and to the centre.
        var upgrade = Add<TG_UpgradePanel>("UpgradePanel", t);
        upgrade.unitModelViewerManager = viewers;
        upgrade.squadModelViewerManager = squadViewers;
        upgrade.squadInventoryButton = InventoryCard<TG_SquadInventoryButton>("SquadCard", upgrade.transform, true);
        upgrade.spellInventoryButton = InventoryCard<TG_SpellInventoryButton>("SpellCard", upgrade.transform, false);
        upgrade.utilityInventoryButton = InventoryCard<TG_UtilityInventoryButton>("UtilityCard", upgrade.transform, false);
        // The left choice pivots on its left edge and the right choice on its right.
        upgrade.leftDetailInfoUI = BuildItemDetailInfoUI("LeftChoice", upgrade.transform, 0f);
        upgrade.rightDetailInfoUI = BuildItemDetailInfoUI("RightChoice", upgrade.transform, 1f);
        Set(upgrade, "particleSystemGO", MmGo("UpgradeVfx", upgrade.transform, false));
        var upgradeBack = Add<Button>("BackButton", upgrade.transform);
        // The back button hides the upgrade panel through this listener and is also stored on the
        // panel as backButton.
        upgradeBack.onClick.AddListener(upgrade.HideUpgradePanel);
        Set(upgrade, "backButton", upgradeBack);
        upgrade.gameObject.SetActive(false);
        Set(inv, "upgradePanel", upgrade);

        // The whole inventory, including both panels, is built hidden.
        inv.gameObject.SetActive(false);
        return inv;
    }

    static Toggle GroupToggle(string name, ToggleGroup group, bool on)
    {
        var toggle = Add<Toggle>(name, group.transform);
        // SetIsOnWithoutNotify sets the state without firing onValueChanged, so nothing reacts
        // while the scene is still being built. The toggle joins its group only after its state is
        // set.
        toggle.SetIsOnWithoutNotify(on);
        toggle.group = group;
        return toggle;
    }

    // ---- TG_MainMenu -------------------------------------------------------------------------------

    static void MainMenuScene()
    {
        // The menu gets a plain camera tagged MainCamera; the canvas is sized 1920 by 1080 like
        // the editor's.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        var canvas = Add<Canvas>("Canvas");
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920f, 1080f);

        // The JSON loader runs only while it loads (the menu switches it on and off).
        var json = Add<TG_JSONManager>("TG_JSONManager");
        Set(json, "eventDatabase", Asset<TG_SO_EventDatabase>("TG_SO_EventDatabase"));
        Set(json, "scenarioDatabase", Asset<TG_SO_ScenarioDatabase>("TG_SO_ScenarioDatabase"));
        Set(json, "imageDatabase", Asset<TG_SO_ImageDatabase>("TG_SO_ImageDatabase"));
        // The JSON manager is wired with its three databases before it is switched off.
        json.gameObject.SetActive(false);

        var ui = MainMenuUI(canvas.transform);
        // CommanderSelection returns both the commander screen and its scenario panel as a tuple,
        // and both are handed to the menu at the end.
        var (commanders, scenarios) = CommanderSelection(canvas);
        // Drawn over the menu and the commander screen: banner, dialog, loading screen, tooltips.
        var banner = Add<TG_BannerTextInfoUI>("BannerTextInfoUI", canvas.transform);
        banner.titleTextUI = Add<Text>("Title", banner.transform);
        banner.descTextUI = Add<Text>("Desc", banner.transform);
        banner.okButton = Add<Button>("OkButton", banner.transform);
        banner.gameObject.SetActive(false);
        ui.bannerTextInfoUI = banner;
        // The confirmation and tooltip builders make their singletons under the canvas, and their
        // return values are not kept.
        BuildConfirmationUI(canvas.transform);
        var loading = Add<TG_LoadingScreen>("LoadingScreen", canvas.transform);
        // The loading screen's background and two texts are stored as GameObjects, and the screen
        // starts hidden.
        loading.background = Add<Image>("Background", loading.transform).gameObject;
        loading.loadingText = MmText("LoadingText", loading.transform, "Loading...").gameObject;
        loading.loadingTextExpo = MmText("LoadingTextExpo", loading.transform, "Loading...").gameObject;
        loading.gameObject.SetActive(false);
        ui.loadingScreenUI = loading;
        BuildTooltipManager(canvas);

        // The menu manager is built last, once every UI it references exists, and takes its
        // databases and persistent assets by name.
        var menu = Add<TG_MainMenu>("TG_MainMenu");
        Set(menu, "commanderDatabase", Asset<TG_SO_CommanderDatabase>("TG_SO_CommanderDatabase"));
        SetCardDatabases(menu);
        Set(menu, "scenarioDatabase", Asset<TG_SO_ScenarioDatabase>("TG_SO_ScenarioDatabase"));
        Set(menu, "imageDatabase", Asset<TG_SO_ImageDatabase>("TG_SO_ImageDatabase"));
        Set(menu, "persistents", Asset<TG_SO_Persistents>("TG_SO_Persistents"));
        Set(menu, "m_RelicPersistents", Asset<TG_SO_RelicPersistents>("TG_SO_RelicPersistents"));
        Set(menu, "m_GlobalStatsMod", Asset<TG_SO_GlobalStatsMod>("TG_SO_GlobalStatsMod"));
        Set(menu, "m_ScenarioDataContainer", Asset<TG_ScenarioDataContainer>("TG_ScenarioDataContainer"));
        Set(menu, "gameParameters", Asset<TG_SO_GameParameters>("TG_SO_GameParameters"));
        Set(menu, "initiateGameDataManager", Asset<TG_SO_InitiateGameDataManager>("TG_SO_InitiateGameDataManager"));
        Set(menu, "versionControl", Asset<TG_SO_VersionControl>("TG_SO_VersionControl"));
        Set(menu, "so_settings", Asset<TG_SO_Settings>("TG_SO_Settings"));
        // The UI references are public fields assigned directly, unlike the Set calls above.
        menu.mainMenuUI = ui;
        menu.commanderSelectionUI = commanders;
        menu.scenarioSelectionUI = scenarios;
        menu.jsonManager = json;
    }

    /// <summary>The main buttons, the hidden mode picker, and the menu's windows (hidden until opened).</summary>
    static TG_MainMenuUI MainMenuUI(Transform canvas)
    {
        var ui = Add<TG_MainMenuUI>("MainMenuUI", canvas);
        Transform t = ui.transform;
        ui.newGameButton = Add<Button>("NewGameButton", t);
        ui.settingButton = Add<Button>("SettingsButton", t);
        ui.creditsButton = Add<Button>("CreditsButton", t);
        ui.compendiumButton = Add<Button>("CompendiumButton", t);
        ui.patchNotesButton = Add<Button>("PatchNotesButton", t);
        ui.roadmapButton = Add<Button>("RoadmapButton", t);
        ui.eventEditorButton = Add<Button>("EventEditorButton", t);
        ui.exitButton = Add<Button>("ExitButton", t);
        // Nothing opens the mode picker: the menu plays adventure mode, the enum's first value.
        ui.modePickGroup = MmGo("ModePickGroup", t, false);
        // Both mode buttons sit inside the hidden group, so they stay unseen while it is off.
        ui.adventureModeButton = Add<Button>("AdventureModeButton", ui.modePickGroup.transform);
        ui.arcadeModeButton = Add<Button>("ArcadeModeButton", ui.modePickGroup.transform);

        // The link component gets its address through Set. Its Button runs two listeners in the
        // order added: first the click audio, then opening the link.
        var link = Add<TG_OpenLink>("FeedbackLinkButton", t);
        Set(link, "m_LinkAddress", "https://example.com/feedback");
        var linkButton = link.gameObject.AddComponent<Button>();
        linkButton.onClick.AddListener(link.PlayButtonAudio);
        linkButton.onClick.AddListener(link._OpenLink);

        var slots = Add<TG_SaveSlotUI>("SaveSlotUI", t);
        // Save slots spawn from the slot prefab under the SaveSlots child, and the whole slot UI
        // starts hidden.
        slots.saveSlotPrefab = Asset<GameObject>("Prefab_SaveSlotButton");
        slots.saveSlotTransform = MmGo("SaveSlots", slots.transform).transform;
        Set(slots, "backButton", Add<Button>("BackButton", slots.transform));
        slots.gameObject.SetActive(false);
        ui.saveSlotUI = slots;

        ui.settingsUI = BuildSettingsUI(t);

        var credits = Add<TG_CreditUI>("CreditUI", t);
        var content = MmGo("Content", credits.transform);
        // The credit content container is 800 by 600 and scrolls at an m_ScrollSpeed of 60.
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(800f, 600f);
        Set(credits, "m_ContentContainer", content);
        Set(credits, "m_CreditContentUIPrefab", Asset<GameObject>("Prefab_CreditContent"));
        Set(credits, "m_ScrollSpeed", 60f);
        var entry = new TG_CreditData { CreditTitle = "Development", PersonNames = "The TowerGame team" };
        // The credit list holds a single entry, built with new just above.
        Set(credits, "m_CreditDataList", new List<TG_CreditData> { entry });
        // The close button calls _CloseCredit, and the credits window starts hidden.
        Add<Button>("CloseButton", credits.transform).onClick.AddListener(credits._CloseCredit);
        credits.gameObject.SetActive(false);
        ui.creditUI = credits;

        return ui;
    }

    /// <summary>Commander selection (the menu hides it at start) with its scenario panel and deck preview.</summary>
    static (TG_CommanderSelectionUI, TG_ScenarioSelectionUI) CommanderSelection(Canvas canvas)
    {
        var sel = Add<TG_CommanderSelectionUI>("CommanderSelectionUI", canvas.transform);
        Transform t = sel.transform;
        Set(sel, "gameParameters", Asset<TG_SO_GameParameters>("TG_SO_GameParameters"));
        Set(sel, "commanderManager", Asset<TG_SO_CommanderManager>("TG_SO_CommanderManager"));

        // The ToggleGroup object is passed twice: its transform as the holder that commander cards
        // go under, and itself as m_ToggleGroup.
        var cards = Add<ToggleGroup>("CommanderCards", t);
        Set(sel, "commanderCardGroup", cards.transform);
        Set(sel, "m_ToggleGroup", cards);
        Set(sel, "commanderCardPrefab", Asset<GameObject>("Prefab_CommanderButton"));
        Set(sel, "prevCommanderButton", Add<Button>("PrevCommanderButton", t));
        Set(sel, "nextCommanderButton", Add<Button>("NextCommanderButton", t));

        var portrait = Add<RawImage>("PortraitSpine", t);
        // The Spine portrait is a 512 by 512 RawImage, shown beside a static Image and a "Coming
        // soon" text.
        portrait.rectTransform.sizeDelta = new Vector2(512f, 512f);
        Set(sel, "commanderPortraitSpineImage", portrait);
        Set(sel, "commanderPortraitStaticImage", Add<Image>("PortraitStatic", t));
        Set(sel, "comingSoonImage", MmText("ComingSoon", t, "Coming soon"));
        // SpineViewer is built as a scene root away from the canvas, at y = -2000.
        Set(sel, "m_SpineViewer", SpineViewer());

        // The name, alias, description, level and experience widgets are siblings of the info
        // panel under the selection root, not inside the panel.
        var info = MmGo("CommanderInfoPanel", t);
        Set(sel, "commanderInfoPanel", info);
        Set(sel, "commanderNameText", Add<Text>("Name", t));
        Set(sel, "commanderAliasText", Add<Text>("Alias", t));
        Set(sel, "commanderDescText", Add<Text>("Desc", t));
        Set(sel, "levelText", Add<Text>("Level", t));
        Set(sel, "expText", Add<Text>("Exp", t));
        Set(sel, "levelBar", Add<Image>("LevelBar", t));
        Set(sel, "levelRewardsIconGroup", MmGo("LevelRewards", t).transform);
        Set(sel, "levelRewardsIconPrefab", Asset<GameObject>("Prefab_LevelUpRewardsIcon"));

        // The deck button shows the chosen deck's name in its child text, which AssignDeck finds only while
        // active: it runs before the info panel reappears, so the deck controls sit outside the panel.
        var deck = Add<Button>("StarterDeckButton", t);
        Add<Text>("DeckName", deck.transform);
        Set(sel, "starterDeckButton", deck);
        Set(sel, "prevDeckButton", Add<Button>("PrevDeckButton", t));
        Set(sel, "nextDeckButton", Add<Button>("NextDeckButton", t));
        // Unlike the deck controls, the starter relic group and its arrows go inside the info
        // panel.
        Set(sel, "starterRelicGroupTransform", MmGo("StarterRelics", info.transform).transform);
        Set(sel, "starterRelicButtonPrefab", Asset<GameObject>("Prefab_StarterRelicIcon"));
        Set(sel, "prevRelicButton", Add<Button>("PrevRelicButton", info.transform));
        Set(sel, "nextRelicButton", Add<Button>("NextRelicButton", info.transform));

        var scenarioPanel = ScenarioPanel(t);
        // The panel is stored on the selection screen as a GameObject, and the component itself is
        // also returned to the caller.
        Set(sel, "scenarioPanel", scenarioPanel.gameObject);

        var cancel = Add<Button>("CancelButton", t);
        var start = Add<Button>("StartGameButton", t);
        var next = Add<Button>("ContinueButton", t);
        Set(sel, "m_CancelButton", cancel);
        Set(sel, "m_StartGameButton", start);
        Set(sel, "m_ContinueButton", next);
        // Hooked in the inspector: Continue opens the scenario panel and trades itself for Start.
        next.onClick.AddListener(() =>
        {
            scenarioPanel.gameObject.SetActive(true);
            start.gameObject.SetActive(true);
            next.gameObject.SetActive(false);
        });

        // The player inventory gets a unit viewer pool built fresh for it here.
        Set(sel, "playerInventoryUI", BuildPlayerInventoryUI(t, canvas, BuildUnitModelViewerManager()));
        return (sel, scenarioPanel);
    }

    static TG_ScenarioSelectionUI ScenarioPanel(Transform parent)
    {
        var sc = Add<TG_ScenarioSelectionUI>("ScenarioPanel", parent);
        Transform t = sc.transform;
        Set(sc, "scenarioDatabase", Asset<TG_SO_ScenarioDatabase>("TG_SO_ScenarioDatabase"));
        // SO_Settings is a public field, so it is assigned directly.
        sc.SO_Settings = Asset<TG_SO_Settings>("TG_SO_Settings");
        Set(sc, "scenarioNameText", Add<Text>("ScenarioName", t));
        Set(sc, "scenarioDescText", Add<Text>("ScenarioDesc", t));
        Set(sc, "scenarioImage", Add<Image>("ScenarioImage", t));
        Set(sc, "prevScenarioButton", Add<Button>("PrevScenarioButton", t));
        Set(sc, "nextScenarioButton", Add<Button>("NextScenarioButton", t));
        sc.seedInputField = Add<InputField>("SeedInput", t);
        sc.randomizeSeedButton = Add<Button>("RandomizeSeedButton", t);
        sc.tutorialTogglePanel = MmGo("TutorialPanel", t);
        sc.tutorialToggle = Add<Toggle>("TutorialToggle", sc.tutorialTogglePanel.transform);
        // The panel starts hidden; the Continue listener above is what shows it.
        sc.gameObject.SetActive(false);
        return sc;
    }

    /// <summary>The commander portrait's Spine rig and the camera that renders it, away from the menu.</summary>
    static TG_SpineViewer SpineViewer()
    {
        var viewer = Add<TG_SpineViewer>("CommanderSpineViewer");
        // The whole rig sits 2000 units below the origin, between the unit previews at -1000 and
        // the squad previews at -3000.
        viewer.transform.position = new Vector3(0f, -2000f, 0f);
        var rig = Add<SkeletonAnimation>("Skeleton", viewer.transform);
        Set(viewer, "skeletonAnimation", rig);
        // The MeshFilter is added on the skeleton's own object and stored as skeletonMesh.
        Set(viewer, "skeletonMesh", rig.gameObject.AddComponent<MeshFilter>());
        var cam = Add<Camera>("Camera", viewer.transform);
        // The camera sits 10 units back on local z and, with no rotation, faces +z toward the
        // skeleton.
        cam.transform.localPosition = new Vector3(0f, 0f, -10f);
        viewer.Camera = cam;
        return viewer;
    }
}

/// <summary>A designer's inspector hook on a prefab's button (Unity's persistent call): Instantiate copies the
/// references, so each copy's button calls the method on its own copy of the target.</summary>
public class ButtonPersistentCall : MonoBehaviour
{
    /// <summary>
    /// Serialized fields are copied by Instantiate, and references inside the copied hierarchy
    /// point at the copy's own objects.
    /// </summary>
    [SerializeField] private Button m_Button;
    [SerializeField] private MonoBehaviour m_Target;
    [SerializeField] private string m_Method;

    /// <summary>
    /// Wire only stores the three values; no listener is added until Awake.
    /// </summary>
    public void Wire(Button button, MonoBehaviour target, string method)
    {
        m_Button = button;
        m_Target = target;
        m_Method = method;
    }

    private void Awake()
    {
        // CreateDelegate looks up m_Method by name on m_Target, which must be a method matching
        // UnityAction, with no parameters and a void return, or CreateDelegate throws. The
        // listener is added at runtime in Awake, so each instance binds to its own target.
        m_Button.onClick.AddListener((UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), m_Target, m_Method));
    }
}
