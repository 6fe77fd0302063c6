// Faults that once made a job run wrong, across the jobs: each test fails without its fix in src.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RegressionTests : EngineTest
{
    /// <summary>A new run (seed 1234) whose start event's forced reward, Skeleton Warriors, is drafted.</summary>
    static void NewRunPastTheForcedDraft()
    {
        NewRun();
        Play("click Prefab_EventChoiceButton(Clone)#2", "wait 1", "click Skeleton Warriors/CardButton", "click ContinueButton");
    }

    /// <summary>An event's command tags as TG_EventUI applies them when its passage opens.</summary>
    static void EventRewards(params string[] tags)
    {
        Map.ResetRewardUI();
        Map.worldMapUI.eventUI.CheckCommandTag(tags.ToList());
        Map.CheckRewardUI(null);
        Play("wait 1");
    }

    [Fact]
    public void TheShopWeighsARelicAgainstTheRelicsOwnedNotTheSpells()
    {
        NewRunPastTheForcedDraft();
        Play("click Prefab_MapNode(Clone)#2", "wait 3", "click Prefab_EventChoiceButton(Clone)#3", "click ContinueButton",
            "click Prefab_MapNode(Clone)#5", "wait 3", "click ShopButton", "click CheatButton", "click Add1000SoulsButton");
        // A full relic inventory, with room left for spells.
        Map.gameParameters.STARTING_MAX_INVENTORY_RELIC = Run.SpellSaveData.Count + 1;
        while (Run.RelicSaveData.Count < Map.gameParameters.STARTING_MAX_INVENTORY_RELIC)
            Run.AddRelic(AssetStore.Get<TG_SO_RelicData>("relic_bone_charm"));
        Play("click Cursed Coin/CardButton");
        Assert.Equal(TG_PlayerInventoryUI.SelectState.DISCARD, Map.worldMapUI.playerInventoryUI.selectState);
    }

    [Fact]
    public void ReusedRewardAndDraftingButtonsTakeTheNewRewardsFlagAndCard()
    {
        NewRunPastTheForcedDraft();
        // The forced reward's button comes back for a level-up that may be skipped: nothing opens by itself.
        int souls = Run.Souls;
        EventRewards("GET_LevelupSquad_Choose", "GET_Souls_Flat_15");
        Assert.False(Map.worldMapUI.playerInventoryUI.gameObject.activeSelf);
        Play("click RewardUI/SkipButton");
        Assert.Equal(souls + 15, Run.Souls);

        // The first draft's card button comes back for another squad: picking it gives that squad.
        EventRewards("GET_Squad_Preset_squad_ghoul");
        Play("click DraftingUI/Cards/Ghoul Pack/CardButton");
        Assert.Equal("squad_ghoul", Run.SquadSaveData.Last().CardID);
    }

    [Fact]
    public void ADowngradedSquadGetsItsOwnUniqueIdThatOutlastsSaveAndResume()
    {
        NewRunPastTheForcedDraft();
        Run.SquadSaveData.Clear();
        Run.AddSquad(AssetStore.Get<TG_SO_SquadData>("squad_skeleton_veteran"), 1);
        Run.AddSquad(AssetStore.Get<TG_SO_SquadData>("squad_ghoul_bloated"), 2);
        EventRewards("GET_LeveldownSquad_Random_Amount2");
        Assert.Equal(new[] { "squad_skeleton", "squad_ghoul" }, Run.SquadSaveData.Select(s => s.CardID));
        TG_SaveDataManager.SaveGameData(Run);
        var ids = TG_SaveDataManager.LoadGameData(1, false, Application.version).SquadSaveData.Select(s => s.inventoryMiscData.uniqueID);
        Assert.Equal(2, ids.Where(id => !string.IsNullOrEmpty(id)).Distinct().Count());
    }

    [Fact]
    public void ACommandersDraftUnlocksOutlastSaveAndResume()
    {
        Program.Boot();
        AssetStore.Get<TG_SO_CommanderManager>("TG_SO_CommanderManager").IncreaseCommanderExp("commander_succubus", 450); // level 3: every draft unlock
        Play("click NewGameButton", "click MainButton", "click ContinueButton", "type SeedInput 1234", "click StartGameButton", "wait 5");
        Program.Boot();
        Play("click NewGameButton", "click MainButton", "wait 5");
        Assert.Equal(new[] { "squad_wraith", "relic_bone_charm", "spell_soul_storm", "utility_dark_pact" }, Run.UnlockedDraftableSquadCardId
            .Concat(Run.UnlockedDraftableRelicCardId).Concat(Run.UnlockedDraftableSpellCardId).Concat(Run.UnlockedDraftableUtilityCardId));
    }

    [Fact]
    public void TheInventorysTypeFiltersComeBackAfterAnUpgrade()
    {
        NewRunPastTheForcedDraft();
        EventRewards("GET_LevelupSquad_Choose");
        Play("click Deck/Skeleton Warriors/CardButton", "wait 1", "click LeftChoice/Veteran Skeletons/CardButton", "wait 10", "click InventoryButton");
        Assert.True(Player.Find("PlayerInventoryUI/TypeFilterGroup").activeInHierarchy);
    }

    [Fact]
    public void AGameOverLevelUpThatUsesTheExpExactlyShowsTheNextLevelsNeed()
    {
        NewRunPastTheForcedDraft();
        var commanders = AssetStore.Get<TG_SO_CommanderManager>("TG_SO_CommanderManager");
        Run.BattleAmount_Count = 2; // the run gains 40 EXP and 5 a node passed
        commanders.IncreaseCommanderExp(Run.CommanderID, 100 - commanders.CountEXP()); // and ends Lv.1's 100 exactly
        Map.GameOverLose();
        Play("wait 10");
        Assert.Equal("Lv.2 0/150", Player.Find("LevelText").GetComponent<Text>().text + " " + Player.Find("ExpText").GetComponent<Text>().text);
    }

    [Fact]
    public void TheWraithsAbilityAndADiscardBehaviourReadTheirTerms()
    {
        NewRunPastTheForcedDraft();
        Run.AddSquad(AssetStore.Get<TG_SO_SquadData>("squad_wraith"), 1);
        Run.AddUtility(AssetStore.Get<TG_SO_UtilityCardData>("utility_dark_pact"), 1);
        Play("click InventoryButton", "hover Deck/Wraiths/CardButton");
        Assert.Equal("Ectoplasm", Player.Find("TextTooltips/Prefab_TooltipText/Title").GetComponent<Text>().text);
        Assert.EndsWith("later. <b>Destroy</b>", Player.Find("Deck/Dark Pact/Desc").GetComponent<Text>().text);
    }

    [Fact]
    public void ASpellInHandConditionPassesOverEmptyHandSlotsAndALandmineHitsEveryEnemyInItsRadius()
    {
        Battle("squad_skeleton,squad_skeleton,squad_skeleton,squad_skeleton,squad_skeleton");
        // Job 29: a perk's condition read while a played card has left its hand slot empty.
        List<TG_BattleCard> hand = TG_PlayerBaseManager.Instance.InHand;
        Play("wait 2", "drag " + Player.PathOf(hand[0].CardUI.transform) + " 960 700");
        Assert.Contains(null, hand);
        Assert.False(ScriptableObject.CreateInstance<TG_SO_PC_AnySpellCardInHand>().IsConditionMeet());

        // Jobs 22/26: a landmine's tick under a crowd of weakened enemies kills them all, though each death shrinks the set.
        List<TG_Unit> Enemies() => Object.FindObjectsOfType<TG_Unit>().Where(u => u.CompareTag("EnemyUnit") && !u.IsDead).ToList();
        for (int i = 0; i < 60 && Enemies().Count < 3; i++) EngineLoop.Run(1f);
        List<TG_Unit> enemies = Enemies();
        Vector3 spot = enemies[0].GetPosition();
        foreach (TG_Unit enemy in enemies)
        {
            enemy.transform.position = spot;
            enemy.TakeDamage(enemy.GetCurrentHealth() - 1, TG_Allegiance.NEUTRAL, false, true);
        }
        Scenes.Asset<TG_SO_LandMineData>("LandMine_SoulStorm").ExecuteEffects(spot);
        Assert.All(enemies, e => Assert.True(e.IsDead));
    }

    [Fact]
    public void EveryBattleOfASessionStartsItsRelics()
    {
        Battle("squad_skeleton,squad_skeleton,squad_skeleton,squad_skeleton,squad_skeleton");
        Scenes.Asset<TG_SO_RelicPersistents>("TG_SO_RelicPersistents").AddRelic(Scenes.Asset<TG_SO_RelicData>("relic_soul_lantern"));
        Play("wait 1");
        // The next battle of the session: the Soul Lantern's +2 on the starting 3 mana again.
        SceneManager.LoadNow(TG_SceneNames.BATTLESCENE);
        Play("wait 1");
        Assert.Equal(5, Scenes.Asset<TG_SO_BattleResources>("BattleResources_Player").GetCurrentMana());
    }

    [Fact]
    public void ALandmineSpellCastNearTheMapsEdgeLaysEveryMineWhereItWasAimed()
    {
        Battle("spell_soul_storm,spell_soul_storm,spell_soul_storm,spell_soul_storm,spell_soul_storm");
        Vector3 aim = new Vector3(1.3f, 0, 12), screen = Camera.main.WorldToScreenPoint(aim); // the storm's area crosses the edge at x = 0
        Play("wait 2", "drag " + Player.PathOf(TG_PlayerBaseManager.Instance.InHand[0].CardUI.transform) + " " + (int)screen.x + " " + (int)screen.y, "wait 1");
        TG_LandMineController[] mines = Object.FindObjectsOfType<TG_LandMineController>();
        Assert.Equal(3, mines.Length);
        Assert.All(mines, mine => Assert.True(Vector3.Distance(mine.transform.position, aim) < 5));

        // On open ground the mines spread around the aim, not only below and behind it.
        aim = new Vector3(12, 0, 12); screen = Camera.main.WorldToScreenPoint(aim);
        Scenes.Asset<TG_SO_BattleResources>("BattleResources_Player").AddMana(10);
        Play("drag " + Player.PathOf(TG_PlayerBaseManager.Instance.InHand[1].CardUI.transform) + " " + (int)screen.x + " " + (int)screen.y, "wait 1");
        mines = Object.FindObjectsOfType<TG_LandMineController>().Except(mines).ToArray();
        Assert.Equal(3, mines.Length);
        Assert.Contains(mines, mine => mine.transform.position.x > aim.x + 1 || mine.transform.position.z > aim.z + 1);
    }
}
