/*
 * Collects game and battle statistics and sends them as DeltaDNA events. Start sets the SDK debug
 * mode and client version, then either starts the SDK or destroys this GameObject when analytics
 * are off. Each Reset method replaces its record with a fresh one holding starting values, and
 * other code fills in the counts. The matching Send method builds an event named by an inspector
 * key, adds each field under its own inspector-set parameter key, records it and uploads. A Send
 * call needs its Reset to have run first, since both records start null.
 */
using DeltaDNA;
using UnityEngine;

public class TG_DeltaDNAManager : MyTools_GenericSingleton<TG_DeltaDNAManager>
{
    [SerializeField] private bool useAnalytics;
    [SerializeField] private bool debugAnalytics;

    /// <summary>
    /// Event names for the whole-game and per-battle events; the parameter names below are set the
    /// same way in the inspector.
    /// </summary>
    public string gameSession_Key;
    public string battleSession_Key;
    
    [Header("Game Session Keys")] 
    public string gameSessionPlaytime_Key;
    public string battleCount_Key;
    public string restCount_Key;
    public string gameResult_Key;
    public string upgradesCount_Key;
    public string chosenRelicIDStart_Key;
    
    [Header("Battle Session Keys")]
    public string battleResult_Key;
    
    public string cardType_Squad_Key;
    public string cardType_Spell_Key;
    public string cardType_Utility_Key;
    public string cardsPlayedAmount_Key;
    public string startingHealth_Key;
    public string remainingHealth_Key;
    public string battleSessionPlaytime_Key;
    public string villageConqueredCount_Key;
    public string pauseAmount_Key;
    public string cameraTurnAmount_Key;
    public string deckShuffleAmount_Key;
    public string laneSwitchAmount_Key;
    

    public GameAnalytics gameAnalytics;
    public BattleAnalytics battleAnalytics;
    
    private void Start()
    {
        // Settings are applied before StartSDK so the session starts with them.
        DDNA.Instance.Settings.DebugMode = debugAnalytics;
        DDNA.Instance.ClientVersion = Application.version;
        
        if (useAnalytics)
        {
            DDNA.Instance.StartSDK();
        }
        else
        {
            // Destroys the whole GameObject, not only this component.
            Destroy(this.gameObject);
        }
    }

    public void ResetGameResultAnalytics()
    {
        // playTime is not set here and stays at its default of 0.
        gameAnalytics = new GameAnalytics();
        
        gameAnalytics.gameResult = "NONE";
        gameAnalytics.battleAmount_Count = 0;
        gameAnalytics.restAmount_Count = 0;
        gameAnalytics.upgradesDone_Count = 0;
        gameAnalytics.chosenStartingRelicID = "";
    }

    public void SendCurrentGameAnalytics()
    {
        var gameEvent = new GameEvent(gameSession_Key)
            .AddParam(gameResult_Key, gameAnalytics.gameResult)
            .AddParam(gameSessionPlaytime_Key, gameAnalytics.playTime)
            .AddParam(battleCount_Key, gameAnalytics.battleAmount_Count)
            .AddParam(restCount_Key, gameAnalytics.restAmount_Count)
            .AddParam(upgradesCount_Key, gameAnalytics.upgradesDone_Count)
            .AddParam(chosenRelicIDStart_Key, gameAnalytics.chosenStartingRelicID);

        // RecordEvent runs before Upload, so this event is among those uploaded.
        DDNA.Instance.RecordEvent(gameEvent);
        DDNA.Instance.Upload();
    }

    public void ResetBattleResultAnalytics()
    {
        // A new object is created, so code holding the previous record keeps writing to the old
        // one.
        battleAnalytics = new BattleAnalytics();
        
        battleAnalytics.battleResult = TG_BattlePersistents.BattleResult.NONE;
        battleAnalytics.cardTypeSquad_Count = 0;
        battleAnalytics.cardTypeSpell_Count = 0;
        battleAnalytics.cardTypeUtility_Count = 0;
        battleAnalytics.cardsPlayed_Count = 0;
        battleAnalytics.villageConquered_Count = 0.0f;
        battleAnalytics.pause_Count = 0;
        battleAnalytics.cameraTurn_Count = 0;
        // Starts at -1 rather than 0, so one increment brings it to 0.
        battleAnalytics.deckShuffle_Count = -1;
        battleAnalytics.laneSwitch_Count = 0;
    }
    
    public void SendCurrentBattleAnalytics()
    {
        // Only WIN and LOSE have their own strings; NONE or any other result is sent as "error".
        var winLoseResultString = "error";
        if(battleAnalytics.battleResult == TG_BattlePersistents.BattleResult.WIN)
            winLoseResultString = "WIN";
        else if(battleAnalytics.battleResult == TG_BattlePersistents.BattleResult.LOSE)
            winLoseResultString = "LOSE";
        // startingHealth and remainingHealth are not named in the reset, so they are 0 after it
        // until assigned.
        var battleEvent = new GameEvent(battleSession_Key)
            .AddParam(battleResult_Key, winLoseResultString)
            .AddParam(battleSessionPlaytime_Key, battleAnalytics.playTime)
            .AddParam(cardType_Squad_Key, battleAnalytics.cardTypeSquad_Count)
            .AddParam(cardType_Spell_Key, battleAnalytics.cardTypeSpell_Count)
            .AddParam(cardType_Utility_Key, battleAnalytics.cardTypeUtility_Count)
            .AddParam(cardsPlayedAmount_Key, battleAnalytics.cardsPlayed_Count)
            .AddParam(startingHealth_Key, battleAnalytics.startingHealth)
            .AddParam(remainingHealth_Key, battleAnalytics.remainingHealth)
            .AddParam(villageConqueredCount_Key, battleAnalytics.villageConquered_Count)
            .AddParam(pauseAmount_Key, battleAnalytics.pause_Count)
            .AddParam(cameraTurnAmount_Key, battleAnalytics.cameraTurn_Count)
            .AddParam(deckShuffleAmount_Key, battleAnalytics.deckShuffle_Count)
            .AddParam(laneSwitchAmount_Key, battleAnalytics.laneSwitch_Count);

        DDNA.Instance.RecordEvent(battleEvent);
        DDNA.Instance.Upload();
    }

    void TestDNA()
    {
        var customEvent = new GameEvent("testBattleResult")
            .AddParam("winLoseResult", "WIN");
        DDNA.Instance.RecordEvent(customEvent);
        
        customEvent = new GameEvent("testBattleResult")
            .AddParam("winLoseResult", "LOSE");
        DDNA.Instance.RecordEvent(customEvent);
    }
    
    /// <summary>
    /// Running totals for one game, filled by other code between ResetGameResultAnalytics and
    /// SendCurrentGameAnalytics.
    /// </summary>
    public class GameAnalytics
    {
        public string gameResult;
        public float playTime;
        public int battleAmount_Count;
        public int restAmount_Count;
        public int upgradesDone_Count;
        public string chosenStartingRelicID;
    }

    /// <summary>
    /// Running totals for one battle; the result is an enum and is turned into text only when sent.
    /// </summary>
    public class BattleAnalytics
    {
        public TG_BattlePersistents.BattleResult battleResult;
        public float playTime;
        public int cardTypeSquad_Count;
        public int cardTypeSpell_Count;
        public int cardTypeUtility_Count;
        public int cardsPlayed_Count;
        public int startingHealth;
        public int remainingHealth;
        /// <summary>
        /// A float, so fractional values pass through to the event unchanged.
        /// </summary>
        public float villageConquered_Count;
        public int pause_Count;
        public int cameraTurn_Count;
        public int deckShuffle_Count;
        public int laneSwitch_Count;
    }
}
