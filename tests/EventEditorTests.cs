// Jobs 35 and 36: the event editor from the main menu, and the expo end screen.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test starts from a plain boot and reaches the editor only through Play lines, so every
/// screen it checks is one a user's clicks can reach.
/// </summary>
public class EventEditorTests : EngineTest
{
    [Fact]
    public void EditorPreviewsAStoryEventWithItsTitleChoicesAndLanguage()
    {
        Program.Boot();
        // The two suffixed clicks pick among the same-named generated buttons: the first opens an
        // event type's title list, the second opens one event from it.
        Play("click EventEditorButton", "wait 2", "click EventsButton", "wait 1",
            "click Buttons/Prefab_EventEditorButton(Clone)#1", "click Buttons/Prefab_EventEditorButton(Clone)#3");

        var editor = Object.FindObjectOfType<TG_EventEditor>();
        // DETAIL_EVENT shows that the second click opened a single event, whose preview then holds
        // the passage, its English title and two choices.
        Assert.Equal(TG_EventEditor.State.DETAIL_EVENT, editor.currState);
        Assert.Equal("event_story_ruins", editor.eventPreviewUI.currentPassageName);
        Assert.Equal("The Ruined Keep", editor.eventPreviewUI.titleText.text);
        Assert.Equal(2, editor.eventPreviewUI.choiceButtonList.Count);

        // English -> Chinese -> German: the open passage is shown again in the new language.
        Play("click NextLanguageButton");
        Play("click NextLanguageButton");
        // The label and the title are asserted only after both steps, so the language in between
        // is not checked.
        Assert.Equal("DEUTSCH", editor.languageText.text);
        Assert.Equal("Die verfallene Burg", editor.eventPreviewUI.titleText.text);
    }

    [Fact]
    public void EditorPreviewsEventsThatDrawFromTheDraftPools()
    {
        Program.Boot();
        // Clone #6 opens the list from which the later clones #8 and #32 are picked.
        Play("click EventEditorButton", "wait 2", "click EventsButton", "wait 1",
            "click Buttons/Prefab_EventEditorButton(Clone)#6");

        // Under ALL: event_random_spirit offers a random spell, event_gamestart_notutorial_1 a random relic.
        var editor = Object.FindObjectOfType<TG_EventEditor>();
        Play("click Buttons/Prefab_EventEditorButton(Clone)#8");
        Assert.Equal("event_random_spirit", editor.eventPreviewUI.currentPassageName);
        // Both the spell-drawing event and the relic-drawing event must show three choices, so the
        // preview has to build its drawn offers.
        Assert.Equal(3, editor.eventPreviewUI.choiceButtonList.Count);

        // Back returns to the same list, so the next numbered clone is looked up there again.
        Play("click BackButton");
        Play("click Buttons/Prefab_EventEditorButton(Clone)#32");
        Assert.Equal("event_gamestart_notutorial_1", editor.eventPreviewUI.currentPassageName);
        Assert.Equal(3, editor.eventPreviewUI.choiceButtonList.Count);
    }

    [Fact]
    public void BackLeavesTheRelicInventoryForTheModePickerAndATitleListForItsTypes()
    {
        Program.Boot();
        // The relic inventory opens straight from the mode picker, so its Back must land on
        // PICKING_MODE and not on an event list.
        Play("click EventEditorButton", "wait 2", "click RelicInventoryButton", "click BackButton");

        var editor = Object.FindObjectOfType<TG_EventEditor>();
        Assert.Equal(TG_EventEditor.State.PICKING_MODE, editor.currState);
        // Player.Find throws when nothing matches, as LevelEditorTests asserts, so a missing
        // picker fails here.
        Assert.NotNull(Player.Find("ModePicker/EventsButton"));

        Play("click EventsButton", "wait 1", "click Buttons/Prefab_EventEditorButton(Clone)#1", "click BackButton");
        // Back from a title list goes one level up, to the type browser.
        Assert.Equal(TG_EventEditor.State.BROWSING_EVENT_TYPE, editor.currState);
    }

    [Fact]
    public void TheLanguagePickerStepsOnFromTheStoredLanguage()
    {
        Program.Boot();
        // From English, two Next clicks in the settings reach German, as in the preview test; the
        // editor's own language button must then step on from that stored choice.
        Play("click SettingsButton", "click Language/NextButton", "click Language/NextButton", "click SettingsUI/BackButton",
            "click EventEditorButton", "wait 2", "click SquadInventoryButton", "click NextLanguageButton");

        // German's next is French.
        Assert.Equal("FRENCH", Object.FindObjectOfType<TG_EventEditor>().languageText.text);
    }

    [Fact]
    public void ExpoScreenAppendsEachSentAddressAndSkipsAnEmptyOne()
    {
        // No Program.Boot runs here, so the scenes are registered before the expo scene is loaded
        // directly.
        Scenes.RegisterAll();
        SceneManager.LoadNow(TG_SceneNames.ENDEXPOSCENE);
        EngineLoop.Run(1f);
        // The first Submit runs with an empty field and must write nothing; each later Submit
        // follows a typed entry.
        Play("click SubmitButton", "type EmailInput a@example.com", "click SubmitButton",
            "type EmailInput b@example.com", "click SubmitButton");

        string file = Path.Combine(Application.persistentDataPath, "Email", "email.txt");
        // ReadAllLines must give exactly the two entries in submit order: the second appended
        // after the first, and no blank line for the empty submit.
        Assert.Equal(new[] { "a@example.com", "b@example.com" }, File.ReadAllLines(file));
    }
}
