// Jobs 3-8: the main menu as the host builds it, played through the player's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from Program.Boot() and drives the menu only through Play commands and clicks.
/// The assertions read the active scene, the save slots through TG_SaveDataManager, and the text of
/// UI objects.
/// </summary>
public class MainMenuTests : EngineTest
{
    /// <summary>
    /// This is the main button of the first save slot. Appending "#2" reaches the second slot's
    /// button, as the filled-slot test does.
    /// </summary>
    const string FirstSlot = "SaveSlots/Prefab_SaveSlotButton(Clone)/MainButton";

    /// <summary>
    /// This is compared with the TG_SceneNames constants after a wait has let a scene load finish.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// The slot is read with the running Application.version. Tests treat a null result as an empty
    /// slot, as the delete test does.
    /// </summary>
    static TG_GameData LoadSlot(int slot) => TG_SaveDataManager.LoadGameData(slot, false, Application.version);

    /// <summary>A run saved in the slot as a new game makes it, with the save's version set.</summary>
    static void SaveRun(int slot, string version)
    {
        // The save gets one starter relic, the Blood Chalice, so that the resume test can find
        // that relic among the active relics.
        var data = TG_SaveDataManager.CreateNewSaveData(slot, AssetStore.Get<TG_SO_InitiateGameDataManager>("TG_SO_InitiateGameDataManager"), 7,
            starterRelicList: new System.Collections.Generic.List<TG_SO_RelicData> { AssetStore.Get<TG_SO_RelicData>("relic_blood_chalice") });
        // The version is set after the save is created, so a caller can store an old version such
        // as "0.1.0" and get the version prompt on resume.
        data.versionNumber = version;
        TG_SaveDataManager.SaveGameData(data);
    }

    [Fact]
    public void TheEarlyAccessBannerShowsOncePerLaunchAndThePatchNotesOnDemand()
    {
        // The flag is static and outlives earlier tests, so it is cleared here to make Boot show
        // the banner.
        TG_StaticParameters.HasSeenEarlyAccessDisclaimer = false;
        Program.Boot();
        Assert.Equal("Early Access", Player.Find("BannerTextInfoUI/Title").GetComponent<Text>().text);

        // OK closes the disclaimer. The patch notes button then reuses the same BannerTextInfoUI
        // with a different title.
        Play("click OkButton", "click PatchNotesButton");
        Assert.Equal("Patch Notes", Player.Find("BannerTextInfoUI/Title").GetComponent<Text>().text);
        // The menu is rebuilt without clearing the flag, so the banner must not come back.
        // Player.Find throws ArgumentException when nothing matches.
        SceneManager.LoadScene(TG_SceneNames.MAINMENU);
        Play("wait 3");
        Assert.Throws<System.ArgumentException>(() => Player.Find("BannerTextInfoUI/Title"));
    }

    [Fact]
    public void NewRunSavesTheChosenCommanderDeckAndSeedAndGoesToTheWorldMap()
    {
        Program.Boot();
        // "wait 5" lets the world map scene finish loading before the save is read.
        Play("click NewGameButton", "click " + FirstSlot, "click NextDeckButton", "click NextRelicButton", "click ContinueButton",
            "type SeedInput 4242", "click StartGameButton", "wait 5");

        TG_GameData save = LoadSlot(1);
        Assert.Equal("commander_succubus", save.CommanderID);
        Assert.Equal(4242, save.randomSeed);
        // The comparison ignores order, because the IDs on both sides are sorted before
        // Assert.Equal. It still counts duplicates, so every card of deck_succubus_veil must be
        // saved exactly once across the squad, spell and utility lists.
        var deck = AssetStore.Get<TG_SO_DeckData>("deck_succubus_veil").CardDataList.Select(c => c.CardID).OrderBy(id => id);
        var saved = save.SquadSaveData.Select(c => c.CardID).Concat(save.SpellSaveData.Select(c => c.CardID))
            .Concat(save.UtilitySaveData.Select(c => c.CardID)).OrderBy(id => id);
        Assert.Equal(deck, saved);
        Assert.Contains(save.RelicSaveData, r => r.RelicID == "relic_blood_chalice");
        Assert.Equal(TG_SceneNames.WORLDMAP, Scene);
    }

    [Fact]
    public void AStarterRelicListedAfterALockedOneIsTheOneItsIconChooses()
    {
        Program.Boot();
        // The commander asset's relic list is reversed, which moves the icon order. The second
        // icon must still give the relic listed second.
        AssetStore.Get<TG_SO_CommanderData>("commander_succubus").commanderRelicList.Reverse(); // the level 2 Dark Crown first
        Play("click NewGameButton", "click " + FirstSlot, "click Prefab_StarterRelicIcon(Clone)#2", "click ContinueButton",
            "type SeedInput 4242", "click StartGameButton", "wait 5");

        // Single() also fails if more than one relic was saved.
        Assert.Equal("relic_soul_lantern", LoadSlot(1).RelicSaveData.Single().RelicID);
    }

    [Fact]
    public void TheCommanderArrowsStepOnFromTheClickedCard()
    {
        Program.Boot();
        // Clicking the second commander card and then the arrow must step on from that card, not
        // from the earlier selection, which gives "Lilith".
        Play("click NewGameButton", "click " + FirstSlot, "click Prefab_CommanderButton(Clone)#2", "click NextCommanderButton");

        Assert.Equal("Lilith", Player.Find("CommanderSelectionUI/Name").GetComponent<Text>().text);
    }

    [Fact]
    public void ASeedThatIsNoNumberStartsTheRunOnAFreshRandomSeed()
    {
        Program.Boot();
        Play("click NewGameButton", "click " + FirstSlot, "click ContinueButton", "type SeedInput abc", "click StartGameButton");
        // The field is read before the wait, while the menu still exists. int.Parse throws unless
        // the start replaced "abc" with a number.
        int seed = int.Parse(Player.Find("SeedInput").GetComponent<InputField>().text);
        Play("wait 5");

        Assert.Equal(seed, LoadSlot(1).randomSeed);
        Assert.Equal(TG_SceneNames.WORLDMAP, Scene);
    }

    [Fact]
    public void AFilledSlotShowsItsProfileAndPortraitAndResumesTheRun()
    {
        Program.Boot();
        // The save is written before NewGameButton, so the slot list is built with slot 2 filled.
        SaveRun(2, Application.version);
        Play("click NewGameButton");
        Assert.Equal("Profile 2", Player.Find("FillSlotPanel/SaveNameText").GetComponent<Text>().text);
        Assert.Equal("Portrait_Succubus", Player.Find("FillSlotPanel/CommanderImage").GetComponent<Image>().sprite.name);

        // "#2" picks slot 2's button, which resumes the run stored there.
        Play("click " + FirstSlot + "#2", "wait 5");
        Assert.Equal("savedata_2", MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.saveDataName);
        Assert.Contains(AssetStore.Get<TG_SO_RelicPersistents>("TG_SO_RelicPersistents").ActiveRelics, r => r.RelicData.RelicID == "relic_blood_chalice");
        Assert.Equal(TG_SceneNames.WORLDMAP, Scene);
    }

    [Fact]
    public void ASaveOlderThanTheStableVersionAsksBeforeResuming()
    {
        Program.Boot();
        // An old version makes resuming ask first. No keeps the menu, and Yes loads the world map.
        SaveRun(1, "0.1.0");
        Play("click NewGameButton", "click " + FirstSlot, "click NoButton", "wait 2");
        Assert.Equal(TG_SceneNames.MAINMENU, Scene);

        Play("click " + FirstSlot, "click YesButton", "wait 5");
        Assert.Equal(TG_SceneNames.WORLDMAP, Scene);
    }

    [Fact]
    public void DeletingASlotAsksThenEmptiesIt()
    {
        Program.Boot();
        SaveRun(1, Application.version);
        // No must leave the save in place, so LoadSlot(1) is still non-null.
        Play("click NewGameButton", "click DeleteButton", "click NoButton");
        Assert.NotNull(LoadSlot(1));

        Play("click DeleteButton", "click YesButton");
        Assert.Null(LoadSlot(1));
        // Transform.Find is used because it returns the child even when it is inactive.
        Assert.False(Player.Find("SaveSlots/Prefab_SaveSlotButton(Clone)").transform.Find("FillSlotPanel").gameObject.activeSelf);
    }

    [Fact]
    public void ChangingTheLanguageTranslatesTheLabelsAndVolumesReachTheMixer()
    {
        Program.Boot();
        // Two clicks from the default language reach German. The Fullscreen label is checked as
        // well, to prove other labels are translated too.
        Play("click SettingsButton", "click Language/NextButton", "click Language/NextButton");
        Assert.Equal("DEUTSCH", Player.Find("Language/Value").GetComponent<Text>().text);
        Assert.Equal("VOLLBILD", Player.Find("Fullscreen/Value").GetComponent<Text>().text);

        Play("slide Music/Slider 0.5", "click SettingsUI/BackButton");
        var mixer = AssetStore.Get<UnityEngine.Audio.AudioMixer>("TG_AudioMixer");
        // Only the music slider moved, to 0.5, so the mixer's BGMVolume must read lower than the
        // untouched SfxVolume.
        Assert.True(mixer.GetFloat("BGMVolume", out float music) && mixer.GetFloat("SfxVolume", out float sfx) && music < sfx);

        // A menu built anew (as after the world map) shows the stored language, and German's next is French.
        SceneManager.LoadScene(TG_SceneNames.MAINMENU);
        // The settings panel is rebuilt here, so "VOLLBILD" shows the language was stored, not
        // just held in the old UI.
        Play("wait 3", "click SettingsButton");
        Assert.Equal("VOLLBILD", Player.Find("Fullscreen/Value").GetComponent<Text>().text);
        Play("click Language/NextButton");
        Assert.Equal("FRENCH", Player.Find("Language/Value").GetComponent<Text>().text);
    }

    [Fact]
    public void CreditsScrollAndCloseTheLinkOpensAndExitQuits()
    {
        Program.Boot();
        Play("click CreditsButton");
        var content = Player.Find("CreditUI/Content").GetComponent<RectTransform>();
        // The start position is taken before waiting, and the scroll must raise y.
        float start = content.anchoredPosition.y;
        Play("wait 2");
        Assert.True(content.anchoredPosition.y > start);
        Play("click CreditUI/CloseButton");
        Assert.False(content.gameObject.activeInHierarchy);

        // The log is drained first, so only lines written by the link click are searched.
        Debug.TakeNewLines();
        Play("click FeedbackLinkButton");
        Assert.Contains(Debug.TakeNewLines(), l => l.Contains("https://example.com/feedback"));
        bool quit = false;
        // The flag is set by a handler on Application.quitting. The handler is removed in finally
        // so it cannot outlive this test, even when Play throws.
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        try { Play("click ExitButton"); }
        finally { Application.quitting -= onQuit; }
        Assert.True(quit);
    }
}
