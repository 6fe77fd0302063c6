// Jobs 9-15, 17, 18: the world map run and the game over screen as the host builds them, played through
// the player's commands.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Most tests start from NewRun() and play through clicks. The state is checked on Run (the save),
/// on Map, and on the UI.
/// </summary>
public class WorldMapTests : EngineTest
{
    /// <summary>
    /// The deck is squads, spells and utilities counted together. This is the size compared with
    /// STARTING_MAX_INVENTORY_DECK.
    /// </summary>
    static int DeckSize => Run.SquadSaveData.Count + Run.SpellSaveData.Count + Run.UtilitySaveData.Count;
    static Button Button(string path) => Player.Find(path).GetComponent<Button>();

    /// <summary>From seed 1234's start, past two events, into the shop of node #5.</summary>
    static void ToTheFirstShop()
        => Play("click Prefab_EventChoiceButton(Clone)#2", "wait 1", "click Skeleton Warriors/CardButton", "click ContinueButton",
            "click Prefab_MapNode(Clone)#2", "wait 3", "click Prefab_EventChoiceButton(Clone)#3", "click ContinueButton",
            "click Prefab_MapNode(Clone)#5", "wait 3", "click ShopButton");

    /// <summary>
    /// One skeleton squad is added at a time until the deck reaches the maximum. A deck already at
    /// or over the maximum gets nothing.
    /// </summary>
    static void FillTheDeck()
    {
        var skeleton = AssetStore.Get<TG_SO_SquadData>("squad_skeleton");
        while (DeckSize < Map.gameParameters.STARTING_MAX_INVENTORY_DECK) Run.AddSquad(skeleton, 1);
    }

    /// <summary>
    /// The rows are flattened into one comma-separated string, with "-" for null gaps. Two maps
    /// then compare equal only if every type and every gap match.
    /// </summary>
    static string NodeTypes() => string.Join(",", Map.mapNodeManager.nodeArray.SelectMany(row => row)
        .Select(n => n == null ? "-" : n.nodeData.NodeType.ToString()));

    [Fact]
    public void ANewRunsMapAppearsScrollsAndTheStartEventGivesSouls()
    {
        NewRun();
        Assert.Equal(TG_SceneNames.WORLDMAP, SceneManager.GetActiveScene().name);
        Assert.Equal(TG_NodeData.NODETYPE.BOSS, Map.mapNodeManager.FinalNode.nodeData.NodeType);
        Assert.All(Map.mapNodeManager.nodeArray[2].Where(n => n != null), n => Assert.Equal(TG_NodeData.NODETYPE.SHOP, n.nodeData.NodeType));
        Assert.True(Player.Find("EventUI/EventImageFrame").activeInHierarchy);
        // This is the text of the start event's third choice.
        Assert.Contains("[50%: Get a Common relic]", Player.Find("Prefab_EventChoiceButton(Clone)/Text#3").GetComponent<Text>().text);
        Play("click Prefab_EventChoiceButton(Clone)", "click ContinueButton");
        Assert.Equal(150, Run.Souls);

        // Y is a local function, so each assertion reads the live position. UpArrow moves the map
        // to -20 and one scroll notch brings it back to 0.
        float Y() => Map.mapMovables.localPosition.y;
        Play("key UpArrow");
        Assert.Equal(-20f, Y());
        Play("scroll -1");
        Assert.Equal(0f, Y());
        Play("mouse 900 500", "press", "mouse 900 300", "wait 0.1", "release");
        // Dragging from y 500 to 300 is 200 pixels, which moves the map to -200. The precision of
        // 1 allows rounding to one decimal place.
        Assert.Equal(-200f, Y(), 1);
    }

    [Fact]
    public void TheShopRefusesTooFewSoulsMarksABoughtItemSoldOutAndTheRestUpgradesACardAndTheRunResumes()
    {
        NewRun();
        ToTheFirstShop();
        int deck = DeckSize;
        Play("click Wraiths/CardButton");
        // Wraiths cost more than the 100 souls held, so nothing changes and the button stays
        // enabled.
        Assert.Equal((100, deck), (Run.Souls, DeckSize));
        Assert.True(Button("Wraiths/CardButton").interactable);
        Play("click Ghoul Pack/CardButton");
        // Ghoul Pack costs 60, since 100 falls to 40, and adds one card. The bought item is then
        // disabled and shows its sold-out image.
        Assert.Equal((40, deck + 1), (Run.Souls, DeckSize));
        Assert.False(Button("Ghoul Pack/CardButton").interactable);
        Assert.True(Player.Find("Ghoul Pack/DisabledImage").activeInHierarchy);

        Play("click CheatButton", "click Add1000SoulsButton", "click Add1000HealthButton", "click Wraiths/CardButton");
        // 40 plus 1000 is 1040. Buying Wraiths leaves 930, so Wraiths cost 110.
        Assert.Equal(930, Run.Souls);
        Play("click ShopUI/ExitButton", "click Prefab_MapNode(Clone)#10", "wait 3", "click UpgradeButton",
            "click Firebolt/CardButton", "wait 1", "click UpgradePanel/BackButton");
        // Backing out of the first Firebolt choice closes the upgrade panel without changing the
        // card.
        Assert.False(Map.worldMapUI.upgradePanel.gameObject.activeSelf);
        Play("click Firebolt/CardButton", "wait 1", "click LeftChoice/Twin Firebolt/CardButton", "wait 10");
        Assert.Contains(Run.SpellSaveData, s => s.CardID == "spell_firebolt_twin");
        // The rest node is recorded before the reboot, so the resumed run can be compared with it.
        Vector2 restNode = Run.lastNodePosition;

        Program.Boot();
        Play("click NewGameButton", "click MainButton", "wait 5");
        Assert.Equal(restNode, (Vector2)new Vector2(Map.currentNode.xIndex, Map.currentNode.yIndex));
        Assert.Contains(Run.SpellSaveData, s => s.CardID == "spell_firebolt_twin");
        // The resumed node's next nodes must be clickable, so the run can continue from where it
        // was saved.
        Assert.All(Map.currentNode.m_NextNodes, n => Assert.True(n.button.interactable));
    }

    [Fact]
    public void AShopBuyWithAFullDeckGoesThroughDiscardAndASquadListedAfterItStillBuysItself()
    {
        NewRun();
        ToTheFirstShop();
        Play("click CheatButton", "click Add1000SoulsButton");
        FillTheDeck();
        int archers = Run.SquadSaveData.Count(s => s.CardID == "squad_archer");
        // The full deck sends Ghoul Pack through the discard panel, where Soul Harvest is given
        // up. Buying Skeleton Archers afterwards must still add an archer squad.
        Play("click Ghoul Pack/CardButton", "click PlayerInventoryUI/SlotPanel/Deck/Soul Harvest/CardButton",
            "click InfoPanel/BaseDetail/CommandButton", "click Skeleton Archers/CardButton");
        Assert.Equal(archers + 1, Run.SquadSaveData.Count(s => s.CardID == "squad_archer"));
        Assert.Contains(Run.SquadSaveData, s => s.CardID == "squad_ghoul");
    }

    [Fact]
    public void DraftingWithAFullDeckGoesThroughDiscardAndASkippedRewardGivesSouls()
    {
        NewRun();
        FillTheDeck();
        Play("click Prefab_EventChoiceButton(Clone)#2", "wait 1");
        // Player.Find throws because a forced reward has no skip button.
        Assert.Throws<System.ArgumentException>(() => Player.Find("DraftingUI/SkipButton")); // a forced reward
        Play("click DraftingUI/Cards/Skeleton Warriors/CardButton",
            "click PlayerInventoryUI/SlotPanel/Deck/Soul Harvest/CardButton", "click InfoPanel/BaseDetail/CommandButton");
        // The full deck stays at 20: Soul Harvest is out and Skeleton Warriors are in.
        Assert.Equal(20, DeckSize);
        Assert.DoesNotContain(Run.UtilitySaveData, u => u.CardID == "utility_soul_harvest");
        Assert.False(Map.worldMapUI.draftingUI.gameObject.activeSelf);

        NewRun();
        Play("click Prefab_EventChoiceButton(Clone)#3", "wait 1", "click DraftingUI/SkipButton");
        // Skipping the third choice's draft pays out souls, which ends at 145.
        Assert.Equal(145, Run.Souls);
    }

    [Fact]
    public void LosingTheBattleEndsTheRunCountsExperienceDeletesTheSaveAndReturnsToTheMenu()
    {
        NewRun(tutorial: true);
        var commanders = AssetStore.Get<TG_SO_CommanderManager>("TG_SO_CommanderManager");
        int exp = commanders.GetExpForCommander("commander_succubus");
        Run.BattleAmount_Count = 4; // four battles before this one: 5 x 20 = 100 experience, one level
        Play("click Prefab_EventChoiceButton(Clone)", "click BattleButton", "wait 3");
        EndBattle(TG_BattlePersistents.BattleResult.LOSE);

        Assert.Equal(TG_SceneNames.GAMEOVER, SceneManager.GetActiveScene().name);
        // The lost run's 100 experience is added to the commander, which reaches level 2. The save
        // in slot 1 is deleted.
        Assert.Equal(exp + 100, commanders.GetExpForCommander("commander_succubus"));
        Assert.Equal("Lv.2", Player.Find("GameOverScreen/LevelText").GetComponent<Text>().text);
        Assert.Null(TG_SaveDataManager.LoadGameData(1, false, Application.version));
        Play("click MainMenuButton", "wait 5");
        Assert.Equal(TG_SceneNames.MAINMENU, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AWonEliteBattleOffersRewardsToClaimOrSkipAndBeatingTheBossEndsTheRun()
    {
        NewRun();
        Play("click Prefab_EventChoiceButton(Clone)", "click ContinueButton");
        // The player has fought their way to row 8: the node's own click.
        Map.MoveToNode(Map.mapNodeManager.nodeArray[8].First(n => n != null));
        Play("wait 3", "click BattleButton", "wait 3");
        Assert.Equal(TG_SceneNames.BATTLESCENE, SceneManager.GetActiveScene().name);
        // The battle scene holds the map data it came from.
        Assert.NotNull(AssetStore.Get<TG_SO_Persistents>("TG_SO_Persistents").battlePersistents.currentMapData);

        EndBattle(TG_BattlePersistents.BattleResult.WIN);
        Assert.Equal(30, Run.Health);
        // The won elite battle spawns three reward buttons.
        Assert.Equal(3, Map.worldMapUI.rewardUI.CurrentSpawnedButtonIndex);
        int souls = Run.Souls;
        Play("click Prefab_RewardButton(Clone)");
        Assert.True(Run.Souls > souls);
        Play("click RewardUI/SkipButton");
        // The first click claims one reward. Skip then closes the panel with more than 40 further
        // souls, and the reward UI goes inactive.
        Assert.True(Run.Souls > souls + 40);
        Assert.False(Map.worldMapUI.rewardUI.gameObject.activeSelf);

        // Moving straight to the final node, the boss, lets a win end the run in the game over
        // scene.
        Map.MoveToNode(Map.mapNodeManager.FinalNode);
        Play("wait 3", "click BattleButton", "wait 3");
        EndBattle(TG_BattlePersistents.BattleResult.WIN);
        Play("click ContinueButton", "wait 3");
        Assert.Equal(TG_SceneNames.GAMEOVER, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheSameSeedGivesTheSameMapAndTheSameEventOutcome()
    {
        // Both passes use the same NewRun and the same clicks. The first pass only records,
        // because the null checks make its assertions pass. The second must match both the map and
        // the event's passage.
        string first = null, outcome = null;
        for (int i = 0; i < 2; i++)
        {
            NewRun();
            Play("click Prefab_EventChoiceButton(Clone)#2", "wait 1", "click Skeleton Warriors/CardButton", "click ContinueButton",
                "click Prefab_MapNode(Clone)#2", "wait 3", "click Prefab_EventChoiceButton(Clone)");
            Assert.True(first == null || first == NodeTypes());
            Assert.True(outcome == null || outcome == Map.worldMapUI.eventUI.currentPassageName);
            first = NodeTypes();
            outcome = Map.worldMapUI.eventUI.currentPassageName;
        }
    }
}
