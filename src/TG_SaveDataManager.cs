using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Runs are stored as JSON under the persistent data path, one file per save slot
/// (SaveData/savedata_&lt;slot&gt;.json); commander progress shared by all runs is stored in
/// SaveData/globaldata.json.
/// </summary>
public static class TG_SaveDataManager
{
    private const string m_SaveDirectory = "/SaveData/";
    private const string m_SaveDataPrefix = "savedata_";
    private const string m_GlobalDataName = "globaldata";
    private const string m_SaveFileType = ".json";

    #region Game Data
    /// <summary>
    /// Returns null for an empty slot or an unreadable file. With discardOutdated set, a save whose
    /// version is older than the given version also counts as empty.
    /// </summary>
    public static TG_GameData LoadGameData(int slot, bool discardOutdated, string version)
    {
        TG_GameData gameData = ReadFile<TG_GameData>(GetSaveDataName(slot));
        if (gameData == null) return null;

        if (discardOutdated && !CompareVersion(gameData.versionNumber, version))
        {
            Debug.LogWarning("Save data " + gameData.saveDataName + " is older than " + version + " and is ignored.");
            return null;
        }
        return gameData;
    }

    /// <summary>
    /// Builds a new run for the slot: seed, tutorial flag and scenario are set first, because
    /// TG_SO_InitiateGameDataManager.Init seeds the card ids with the seed and picks the opening
    /// passage by the tutorial flag. A null deck or relic list takes the defaults of the
    /// initiator. The extra draftable cards and relics are unlocked for this run's pools.
    /// </summary>
    public static TG_GameData CreateNewSaveData(int slot, TG_SO_InitiateGameDataManager initiateGameDataManager, int seed,
        string commanderID = "commander_succubus", string scenarioID = "scenario_01", bool showTutorial = false,
        TG_SO_DeckData starterDeck = null, List<TG_SO_RelicData> starterRelicList = null,
        List<TG_SO_CardData> additionalDraftableCardList = null, List<TG_SO_RelicData> additionalDraftableRelicList = null)
    {
        TG_GameData newGameData = new TG_GameData();
        newGameData.saveDataName = GetSaveDataName(slot);
        newGameData.versionNumber = Application.version;
        newGameData.randomSeed = seed;
        newGameData.ShowTutorial = showTutorial;
        newGameData.CurrentScenarioID = scenarioID;

        initiateGameDataManager.Init(newGameData, commanderID, starterDeck, starterRelicList);

        if (additionalDraftableCardList != null)
        {
            foreach (TG_SO_CardData cardData in additionalDraftableCardList)
            {
                if (cardData == null) continue;
                if (cardData is TG_SO_SquadData)
                    AddUnique(newGameData.UnlockedDraftableSquadCardId, cardData.CardID);
                else if (cardData is TG_SO_SpellData)
                    AddUnique(newGameData.UnlockedDraftableSpellCardId, cardData.CardID);
                else if (cardData is TG_SO_UtilityCardData)
                    AddUnique(newGameData.UnlockedDraftableUtilityCardId, cardData.CardID);
            }
        }
        if (additionalDraftableRelicList != null)
        {
            foreach (TG_SO_RelicData relicData in additionalDraftableRelicList)
            {
                if (relicData != null) AddUnique(newGameData.UnlockedDraftableRelicCardId, relicData.RelicID);
            }
        }

        return newGameData;
    }

    /// <summary>
    /// Writes the run to the file named by its saveDataName, replacing an older one.
    /// </summary>
    public static void SaveGameData(TG_GameData gameData)
    {
        WriteFile(gameData.saveDataName, JsonUtility.ToJson(gameData, true));
    }

    public static void DeleteGameDataByIndex(int slot)
    {
        DeleteGameDataByName(GetSaveDataName(slot));
    }

    public static void DeleteGameDataByName(string saveDataName)
    {
        string path = GetFilePath(saveDataName);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
    #endregion

    #region Global Data
    /// <summary>
    /// Returns null when there is no global data yet, or (with discardOutdated) when it is older
    /// than the given version.
    /// </summary>
    public static TG_GlobalData LoadGlobalData(bool discardOutdated, string version)
    {
        TG_GlobalData globalData = ReadFile<TG_GlobalData>(m_GlobalDataName);
        if (globalData == null) return null;

        if (discardOutdated && !CompareVersion(globalData.versionNumber, version))
        {
            Debug.LogWarning("Global data is older than " + version + " and is ignored.");
            return null;
        }
        return globalData;
    }

    /// <summary>
    /// A fresh record is written at once, so the next launch finds it.
    /// </summary>
    public static TG_GlobalData CreateNewGlobalData()
    {
        TG_GlobalData globalData = new TG_GlobalData();
        SaveGlobalData(globalData);
        return globalData;
    }

    public static void SaveGlobalData(TG_GlobalData globalData)
    {
        globalData.versionNumber = Application.version;
        WriteFile(m_GlobalDataName, JsonUtility.ToJson(globalData, true));
    }
    #endregion

    /// <summary>
    /// True when the saved version is the stable version or newer. Versions compare number by
    /// number ("0.10.2" is newer than "0.9"); a part that is not a number compares as text. An
    /// empty stable version accepts everything, an empty saved version fails against any other.
    /// </summary>
    public static bool CompareVersion(string savedVersion, string stableVersion)
    {
        if (string.IsNullOrEmpty(stableVersion)) return true;
        if (string.IsNullOrEmpty(savedVersion)) return false;

        string[] saved = savedVersion.Trim().Split('.');
        string[] stable = stableVersion.Trim().Split('.');
        for (int i = 0; i < Mathf.Max(saved.Length, stable.Length); i++)
        {
            string savedPart = i < saved.Length ? saved[i] : "0";
            string stablePart = i < stable.Length ? stable[i] : "0";

            int savedNumber, stableNumber;
            int result;
            if (int.TryParse(savedPart, out savedNumber) && int.TryParse(stablePart, out stableNumber))
                result = savedNumber.CompareTo(stableNumber);
            else
                result = string.CompareOrdinal(savedPart, stablePart);

            if (result != 0) return result > 0;
        }
        return true;
    }

    #region Files
    private static string GetSaveDataName(int slot)
    {
        return m_SaveDataPrefix + slot;
    }

    private static string GetFilePath(string fileName)
    {
        return Application.persistentDataPath + m_SaveDirectory + fileName + m_SaveFileType;
    }

    private static T ReadFile<T>(string fileName) where T : class
    {
        string path = GetFilePath(fileName);
        if (!File.Exists(path)) return null;

        try
        {
            return JsonUtility.FromJson<T>(File.ReadAllText(path));
        }
        catch (System.Exception e)
        {
            Debug.LogWarning("Could not read " + path + ": " + e.Message);
            return null;
        }
    }

    private static void WriteFile(string fileName, string data)
    {
        string directory = Application.persistentDataPath + m_SaveDirectory;
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        File.WriteAllText(GetFilePath(fileName), data);
    }

    private static void AddUnique(List<string> list, string id)
    {
        if (!list.Contains(id)) list.Add(id);
    }
    #endregion
}
