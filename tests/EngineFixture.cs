// Shared set-up: one engine per process, so tests run one at a time on a fresh engine and a temp save folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "towergame-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("TOWERGAME_DATA_PATH", DataPath);
        Debug.WriteToConsole = false;
        EngineLoop.Reset();
        AssetStore.Clear();
        Debug.TakeNewLines();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
    }

    protected static void Play(params string[] lines) { foreach (string line in lines) Player.Execute(line); }

    protected static TG_GameData Run => MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData;
    protected static TG_WorldMap Map => MyTools_GenericSingleton<TG_WorldMap>.Instance;

    /// <summary>A new run in the first slot, seed 1234, on the world map.</summary>
    protected static void NewRun(bool tutorial = false)
    {
        TG_SaveDataManager.DeleteGameDataByIndex(1);
        Program.Boot();
        Play("click NewGameButton", "click MainButton", "click ContinueButton", "type SeedInput 1234");
        if (tutorial) Play("toggle TutorialToggle");
        Play("click StartGameButton", "wait 5");
    }

    /// <summary>TG_BattleScene loaded from the persistents as TG_WorldMap's battle node leaves them: a deck of card
    /// ids (else the succubus horde), Map_Forest, the undead army; setUp runs on the booted game first.</summary>
    protected static TG_BattleSceneManager LoadBattle(string deck = null, Action setUp = null)
    {
        Program.Boot();
        setUp?.Invoke();
        var battle = Scenes.Asset<TG_SO_Persistents>("TG_SO_Persistents").battlePersistents;
        battle.enemyArmyData = Scenes.Asset<TG_SO_EnemyArmyData>("Army_Undead_T1");
        battle.enemySpawnPattern = Scenes.Asset<TG_SO_EnemySpawnPattern>("SpawnPattern_Steady");
        battle.currentMapData = Scenes.Asset<TG_SO_MapData>("Map_Forest");
        battle.remainingBaseHealth = 40;
        battle.maxBaseHealth = 50;
        battle.playerDeckList = deck == null
            ? new List<TG_SO_CardData>(Scenes.Asset<TG_SO_DeckData>("deck_succubus_horde").CardDataList)
            : deck.Split(',').Select(id => Scenes.Asset<TG_SO_CardData>(id)).ToList();
        battle.m_ShowTutorialInBattle = false;
        MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.ResetBattleResultAnalytics();
        SceneManager.LoadNow(TG_SceneNames.BATTLESCENE);
        return UnityEngine.Object.FindObjectOfType<TG_BattleSceneManager>();
    }

    /// <summary>The battle run on to its battling state, its starter hand dealt.</summary>
    protected static void Battle(string deck = null, Action setUp = null)
    {
        TG_BattleSceneManager manager = LoadBattle(deck, setUp);
        for (int i = 0; i < 60 && manager.CurrentState.name != "BattleState_Battling"; i++) EngineLoop.Run(0.5f);
        Assert.Equal("BattleState_Battling", manager.CurrentState.name);
        EngineLoop.Run(2f); // the starter hand lands
    }

    /// <summary>The battle's end as TG_BattleSceneManager.Win/Lose and TG_BattleEndUI leave it: back to the map.</summary>
    protected static void EndBattle(TG_BattlePersistents.BattleResult result)
    {
        var battle = AssetStore.Get<TG_SO_Persistents>("TG_SO_Persistents").battlePersistents;
        battle.haveDoneBattle = true;
        battle.lastBattleResult = result;
        battle.remainingBaseHealth = result == TG_BattlePersistents.BattleResult.WIN ? 30 : 0;
        TG_ChangeScreen.Instance.ChangeScreen(TG_SceneNames.WORLDMAP);
        EngineLoop.Run(10f);
    }
}
