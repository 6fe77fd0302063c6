using UnityEngine;

/// <summary>
/// Commander experience and levels, kept in the global data. Levels are zero-based: a commander
/// starts at level 0 (shown as "Lv. 1") and the highest level is maxLevel - 1.
/// Going from level L - 1 to level L needs m_BaseExpPerLevel + m_ExpIncreasePerLevel * (L - 1)
/// experience; with 100 and 50 that is 100, 150, 200..., so level 2 needs 250 in total.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_CommanderManager", menuName = "TG_ScriptableObject/CommanderManager")]
public class TG_SO_CommanderManager : ScriptableObject
{
    [Header("Level Curve")]
    public int maxLevel = 10;
    [SerializeField] private int m_BaseExpPerLevel = 100;
    [SerializeField] private int m_ExpIncreasePerLevel = 50;

    [Header("Run Score")]
    [SerializeField] private int m_ExpPerBattle = 20;
    [SerializeField] private int m_ExpPerNodePassed = 5;
    [SerializeField] private int m_ExpPerSectorCleared = 100;

    /// <summary>
    /// Experience needed to go from level - 1 to level. Level 0 needs none.
    /// </summary>
    public int GetExpNeededForLevel(int level)
    {
        if (level <= 0) return 0;
        return m_BaseExpPerLevel + m_ExpIncreasePerLevel * (level - 1);
    }

    /// <summary>
    /// Total experience at which a commander reaches the level.
    /// </summary>
    public int GetTotalExpNeededForLevel(int level)
    {
        int total = 0;
        for (int i = 1; i <= level; i++)
        {
            total += GetExpNeededForLevel(i);
        }
        return total;
    }

    /// <summary>
    /// The highest level whose total is reached, capped at maxLevel - 1.
    /// </summary>
    public int GetCommanderLevel(int totalExp)
    {
        int level = 0;
        while (level < maxLevel - 1 && totalExp >= GetTotalExpNeededForLevel(level + 1))
        {
            level++;
        }
        return level;
    }

    public int GetExpForCommander(string commanderID)
    {
        return MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.globalData.GetCommanderEXP(commanderID);
    }

    /// <summary>
    /// Adds the experience and writes the global data at once.
    /// </summary>
    public void IncreaseCommanderExp(string commanderID, int exp)
    {
        TG_GlobalData globalData = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.globalData;
        globalData.AddCommanderEXP(commanderID, exp);
        TG_SaveDataManager.SaveGlobalData(globalData);
    }

    /// <summary>
    /// Experience earned by the loaded run: its battles, the map nodes it passed and the sectors it
    /// cleared.
    /// </summary>
    public int CountEXP()
    {
        TG_GameData gameData = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData;
        int exp = gameData.BattleAmount_Count * m_ExpPerBattle;
        exp += gameData.passedNodes.Count * m_ExpPerNodePassed;
        exp += (gameData.SectorNum - 1) * m_ExpPerSectorCleared;
        return Mathf.Max(0, exp);
    }
}
