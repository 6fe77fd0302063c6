// Jobs 19-30: the battle as the host builds TG_BattleScene, played through the player's commands, and the rules
// the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BattleTests : EngineTest
{
    static TG_BattleSceneManager Manager => Object.FindObjectOfType<TG_BattleSceneManager>();
    static TG_SO_BattleResources Mana => Scenes.Asset<TG_SO_BattleResources>("BattleResources_Player");
    static string State => Manager.CurrentState.name;
    static List<TG_Unit> Units(string tag) => Object.FindObjectsOfType<TG_Unit>().Where(u => u.CompareTag(tag)).ToList();
    static TG_Building Building(TG_BuildingType type) => Object.FindObjectsOfType<TG_Building>().First(b => b.BuildingType == type);

    /// <summary>The path of the first card of that kind in the hand.</summary>
    static string Card<T>() where T : TG_BattleCardUI
        => Player.PathOf(TG_PlayerBaseManager.Instance.InHand.First(c => c != null && c.CardUI is T).CardUI.transform);

    static string ScreenAt(Vector3 world)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(world);
        return Mathf.RoundToInt(p.x) + " " + Mathf.RoundToInt(p.y);
    }

    [Fact]
    public void AWorldMapBattleLoadsItsMapPlaysASquadAndTheWinGoesBackToTheMapWithTheBasesHealth()
    {
        // The tutorial run's first event is a battle.
        NewRun(tutorial: true);
        Play("click Prefab_EventChoiceButton(Clone)", "click BattleButton", "wait 3");
        Assert.Equal(TG_SceneNames.BATTLESCENE, SceneManager.GetActiveScene().name);

        // Job 19: the map's grid, sized and scanned with its unwalkable cells, its signposts and buildings.
        GridGraph grid = AstarPath.active.data.gridGraph;
        var loaded = Object.FindObjectOfType<Rensarex.FFT.LevelEditor.TG_MapLoader>().LoadedMapData;
        Assert.Equal(loaded.MapWidthX * loaded.MapWidthZ, grid.nodes.Length);
        Assert.Contains(grid.nodes, n => !n.Walkable);
        Assert.Equal(loaded.PlacedSignPostDataList.Count, Object.FindObjectsOfType<TG_Signpost>().Length);
        // A village's starting side follows its data and the game's village rule: the enemy's, as it cannot recapture.
        Assert.Equal(TG_Allegiance.ENEMY, Building(TG_BuildingType.VILLAGE).CurrentAllegiance);

        // Job 20-21: the banners and the camera pass, the tutorial's pages are read, the starter hand is dealt; a squad
        // card dragged up spawns its squad.
        for (int i = 0; i < 40 && State != "BattleState_Tutorial"; i++) EngineLoop.Run(0.5f);
        Assert.Equal("1 / 2", Player.Find("BattleTutorialUI/MainPanel/PageText").GetComponent<UnityEngine.UI.Text>().text);
        Play("click NextButton", "click FinishButton", "wait 2");
        Assert.Equal("BattleState_Battling", State);
        Assert.Equal(5, TG_PlayerBaseManager.Instance.InHand.Count(c => c != null));
        Play("wait 2");
        // A plain click on a hovered card plays nothing: the card stays in the hand and no squad comes.
        Play("hover " + Card<TG_SquadCardUI>(), "wait 1", "click " + Card<TG_SquadCardUI>(), "wait 1");
        Assert.Empty(Units("PlayerUnit"));
        Assert.Equal(5, TG_PlayerBaseManager.Instance.InHand.Count(c => c != null && c.CardUI.gameObject.activeSelf));
        float mana = Mana.GetCurrentMana();
        Play("drag " + Card<TG_SquadCardUI>() + " 960 700");
        List<TG_Unit> squad = Units("PlayerUnit");
        Assert.NotEmpty(squad);
        Assert.True(Mana.GetCurrentMana() < mana);
        Vector3 start = squad[0].transform.position;
        Play("wait 4");
        Assert.True(Vector3.Distance(start, squad[0].transform.position) > 2f);

        // Job 30's debugger key wins at once; the victory camera, the end UI, and back to the map.
        TG_Building playerBase = Building(TG_BuildingType.PLAYER_BASE);
        Play("key Alpha2", "wait 1");
        Assert.Equal("BattleState_Won", State);
        Play("wait 6");
        Assert.True(Player.Find("BattleEndUI/BattleEndPanel/YouWin").activeInHierarchy);
        int health = playerBase.GetCurrentHealth();
        Play("click MapButton", "wait 5");
        Assert.Equal(TG_SceneNames.WORLDMAP, SceneManager.GetActiveScene().name);
        Assert.Equal(health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health);
    }

    [Fact]
    public void ADeckSmallerThanTheHandDealsEveryCardItHas()
    {
        Battle("squad_wraith,squad_wraith");
        Assert.Equal(2, TG_PlayerBaseManager.Instance.InHand.Count(c => c != null));
        Assert.DoesNotContain(Debug.TakeNewLines(), line => line.Contains("Exception"));
    }

    [Fact]
    public void ASpellAimedAtEnemiesHurtsThemAndACardCostingMoreThanTheManaIsRefused()
    {
        Battle("spell_firebolt,spell_firebolt,spell_firebolt,spell_firebolt,squad_wraith,squad_wraith");
        for (int i = 0; i < 60 && Units("EnemyUnit").Count == 0; i++) EngineLoop.Run(1f);
        TG_Unit enemy = Units("EnemyUnit")[0];
        int hp = enemy.GetCurrentHealth();
        float mana = Mana.GetCurrentMana();
        Play("drag " + Card<TG_SpellCardUI>() + " " + ScreenAt(enemy.transform.position), "wait 1");
        Assert.True(enemy.GetCurrentHealth() < hp);
        Assert.True(Mana.GetCurrentMana() < mana);

        // A mana short of its cost: the card stays in the hand, disabled, and no squad comes.
        TG_BattleCard card = TG_PlayerBaseManager.Instance.InHand.First(c => c != null && c.CardUI is TG_SquadCardUI);
        Mana.AddMana(card.GetUsageCost() - 1 - Mana.GetCurrentMana());
        Play("wait 0.1");
        var wraiths = card.CardUI;
        Assert.False(wraiths.Interactable);
        Play("drag " + Player.PathOf(wraiths.transform) + " 960 700");
        Assert.Empty(Units("PlayerUnit"));
        Assert.True(wraiths.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ASignpostClickSwitchesLaneAndPauseSettingsInventoryAndResumeStopAndRestartTime()
    {
        Battle();
        TG_Signpost post = Object.FindObjectsOfType<TG_Signpost>().First(s => s.waypointController.playerDirectionWaypointList.Count > 1);
        TG_WaypointGroup lane = post.waypointController.currentWaypointGroup;
        Play("mouse " + ScreenAt(post.transform.position + Vector3.up), "press", "release");
        Assert.NotSame(lane, post.waypointController.currentWaypointGroup);

        Play("key Escape");
        Assert.Equal(("BattleState_Paused", 0f), (State, Time.timeScale));
        Assert.True(Player.Find("NormalPauseUI").activeInHierarchy);
        Play("key Escape");
        Assert.Equal(("BattleState_Battling", 1f), (State, Time.timeScale));

        Play("click SettingButton");
        Assert.Equal("BattleState_Paused", State);
        Play("click SettingsUI/BackButton", "click InventoryButton");
        Assert.Equal("BattleState_Paused", State);
        Assert.True(Player.Find("SlotPanel/Deck/Firebolt").activeInHierarchy);
        Play("click PlayerInventoryUI/ExitButton");
        Assert.Equal(("BattleState_Battling", 1f), (State, Time.timeScale));
    }

    [Fact]
    public void TheMulliganRedealsTheEnrageTimerFiresItsEffectAndTheFallenPlayerBaseLoses()
    {
        Battle(setUp: () => Scenes.Asset<TG_SO_GameParameters>("TG_SO_GameParameters").ENRAGE_TIME = 12f);
        var hand = TG_PlayerBaseManager.Instance.InHand.ToList();
        Play("wait 8", "click MulliganButton", "wait 3");
        Assert.NotEqual(hand, TG_PlayerBaseManager.Instance.InHand);
        // A second mulligan bought while the first still deals: one hand of five, every card shown in it.
        Mana.AddMana(10);
        Play("click MulliganButton", "wait 0.6", "click MulliganButton", "wait 5");
        Assert.Equal(5, TG_PlayerBaseManager.Instance.InHand.Count(c => c != null));
        Assert.Equal(5, Object.FindObjectsOfType<TG_BattleCardUI>().Count(u => u.gameObject.activeInHierarchy));
        Assert.True(Player.Find("EnrageUI/EnrageOverlay").activeInHierarchy);
        Assert.Equal("0", Player.Find("EnrageUI/m_TimerText").GetComponent<UnityEngine.UI.Text>().text);

        Building(TG_BuildingType.PLAYER_BASE).TakeDamage(100000, TG_Allegiance.ENEMY, false, true);
        Play("wait 1");
        Assert.Equal("BattleState_Lost", State);
        var battle = Scenes.Asset<TG_SO_Persistents>("TG_SO_Persistents").battlePersistents;
        Assert.Equal((TG_BattlePersistents.BattleResult.LOSE, 0), (battle.lastBattleResult, battle.remainingBaseHealth));
    }

    [Fact]
    public void AMulliganTakesBackWhatTheDiscardedCardsHeldInHand()
    {
        Battle("utility_dark_pact,squad_skeleton,squad_skeleton,squad_skeleton,squad_skeleton");
        Play("wait 8", "click MulliganButton", "wait 3");
        int pacts = TG_PlayerBaseManager.Instance.InHand.Count(c => c != null && c.CardData.CardID == "utility_dark_pact");
        Assert.Equal(-0.5f * pacts, Mana.IncreaseManaGainMod); // Dark Pact lowers the mana gain while in hand
    }

    [Fact]
    public void ACapturedVillagesManaFlowsAndTheFallenEnemyBaseWins()
    {
        Battle();
        float Gain()
        {
            Mana.AddMana(-Mana.GetCurrentMana());
            Play("wait 16"); // the base gives a mana every 3 s, a village every 5 s
            return Mana.GetCurrentMana();
        }
        float before = Gain();
        TG_Building village = Building(TG_BuildingType.VILLAGE);
        int points = village.CurrentAllegiancePoint;
        village.TakeDamage(1000, TG_Allegiance.ENEMY, false, true); // only the player's damage captures
        Assert.Equal(points, village.CurrentAllegiancePoint);
        village.TakeDamage(1000, TG_Allegiance.PLAYER, false, false);
        Assert.Equal(TG_Allegiance.PLAYER, village.CurrentAllegiance);
        Assert.True(Gain() > before);

        TG_Building playerBase = Building(TG_BuildingType.PLAYER_BASE);
        Building(TG_BuildingType.ENEMY_BASE).TakeDamage(100000, TG_Allegiance.PLAYER, false, true);
        Play("wait 1");
        Assert.Equal("BattleState_Won", State);
        var battle = Scenes.Asset<TG_SO_Persistents>("TG_SO_Persistents").battlePersistents;
        Assert.Equal((TG_BattlePersistents.BattleResult.WIN, playerBase.GetCurrentHealth()), (battle.lastBattleResult, battle.remainingBaseHealth));
    }
}
