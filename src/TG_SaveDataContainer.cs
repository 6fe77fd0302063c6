/*
 * Singleton holding the loaded run (gameData) and the cross-run data (globalData), with a flag for
 * whether each has been assigned. The Assign methods set the data and its flag together, and
 * UnloadGameData clears both. The squad queries look up each owned squad's card ID in the squad
 * database and read cost or level from the asset, so gameData must be assigned first.
 */
using UnityEngine;

public class TG_SaveDataContainer : MyTools_GenericSingleton<TG_SaveDataContainer>
{
    [SerializeField] public TG_GameData gameData;
    [SerializeField] public TG_GlobalData globalData;
    [SerializeField] private TG_SO_SquadDatabase squadDatabase;
    public bool globalDataInitialized = false;
    public bool IsGameDataAssigned { get => m_IsGameDataAssigned; private set => m_IsGameDataAssigned = value; }

    bool m_IsGameDataAssigned = false;

    public void AssignGlobalData(TG_GlobalData newGlobalData)
    {
        globalData = newGlobalData;
        globalDataInitialized = true;
    }
    public void AssignGameData(TG_GameData newGameData)
    {
        gameData = newGameData;
        IsGameDataAssigned = true;
    }

    public void UnloadGameData()
    {
        gameData = null;
        IsGameDataAssigned = false;
    }

    public bool IsGlobalDataLoaded()
    {
        return globalDataInitialized;
    }

    /// <summary>
    /// Starts at 0, so an empty deck, or one whose costs are all 0 or below, gives 0.
    /// </summary>
    public int GetSquadHighestMana()
    {
        int result = 0;
        foreach (TG_SquadSaveData squadSaveData in gameData.SquadSaveData)
        {
            TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(squadSaveData.CardID);
            if (squadData.UsageCost > result)
            {
                result = squadData.UsageCost;
            }
        }

        return result;
    }

    /// <summary>
    /// The found flag lets the first squad's cost set the starting minimum, so a deck costing 3 and
    /// 5 gives 3 and not 0; an empty deck gives 0.
    /// </summary>
    public int GetSquadLowestMana()
    {
        int result = 0;
        bool found = false;
        foreach (TG_SquadSaveData squadSaveData in gameData.SquadSaveData)
        {
            TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(squadSaveData.CardID);
            if (!found || squadData.UsageCost < result)
            {
                result = squadData.UsageCost;
                found = true;
            }
        }

        return result;
    }

    public int GetSquadHighestLevel()
    {
        int result = 0;
        foreach (TG_SquadSaveData squadSaveData in gameData.SquadSaveData)
        {
            TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(squadSaveData.CardID);
            if (squadData.CardLevel > result)
            {
                result = squadData.CardLevel;
            }
        }

        return result;
    }

    /// <summary>
    /// Starts at 99, which is also what an empty deck returns; levels above 99 never lower it.
    /// </summary>
    public int GetSquadLowestLevel()
    {
        int result = 99;
        foreach (TG_SquadSaveData squadSaveData in gameData.SquadSaveData)
        {
            TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(squadSaveData.CardID);
            if (squadData.CardLevel < result)
            {
                result = squadData.CardLevel;
            }
        }

        return result;
    }
}
