/*
 * Keeps progress that outlasts a single run: which squad, spell and relic IDs have been seen, and
 * each commander's accumulated EXP. The seen lists act as sets because each add skips IDs already
 * present. Commander entries sit in a list of CommanderStats searched by ID, and each commander
 * method first recreates the list if it is null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_GlobalData
{
    [SerializeField] List<string> m_SeenSquadID = new List<string>();
    [SerializeField] List<string> m_SeenSpellID = new List<string>();
    [SerializeField] List<string> m_SeenRelicID = new List<string>();
    [SerializeField] List<CommanderStats> m_CommanderSaveData = new List<CommanderStats>();
    [SerializeField] public string versionNumber;

    public void AddSquadIDToSeen(string squadID)
    {
        if (!m_SeenSquadID.Contains(squadID)) m_SeenSquadID.Add(squadID);
    }

    public void AddSpellIDToSeen(string spellID)
    {
        if (!m_SeenSpellID.Contains(spellID)) m_SeenSpellID.Add(spellID);
    }

    public void AddRelicIDToSeen(string relicID)
    {
        if (!m_SeenRelicID.Contains(relicID)) m_SeenRelicID.Add(relicID);
    }

    /// <summary>
    /// Adds the commander with 0 EXP only when it has no entry yet; existing EXP is left alone.
    /// </summary>
    public void InitCommander(string commanderID)
    {
        if (m_CommanderSaveData == null) m_CommanderSaveData = new List<CommanderStats>();
        foreach (CommanderStats commanderSaveData in m_CommanderSaveData)
        {
            if (commanderSaveData._commanderID == commanderID)
            {
                return;
            }
        }
        m_CommanderSaveData.Add(new CommanderStats(commanderID, 0));
    }

    /// <summary>
    /// CommanderStats is a class, so the += through the loop variable updates the stored entry; an
    /// unknown commander gets a new entry starting at the given amount.
    /// </summary>
    public void AddCommanderEXP(string commanderID, int commanderEXP)
    {
        if (m_CommanderSaveData == null) m_CommanderSaveData = new List<CommanderStats>();
        foreach (CommanderStats commanderSaveData in m_CommanderSaveData)
        {
            if (commanderSaveData._commanderID == commanderID)
            {
                commanderSaveData._commmanderEXP += commanderEXP;
                return;
            }
        }
        m_CommanderSaveData.Add(new CommanderStats(commanderID, commanderEXP));
    }

    /// <summary>
    /// Returns 0 for an unknown commander without adding an entry.
    /// </summary>
    public int GetCommanderEXP(string commanderID)
    {
        if (m_CommanderSaveData == null) m_CommanderSaveData = new List<CommanderStats>();
        foreach (CommanderStats commanderSaveData in m_CommanderSaveData)
        {
            if (commanderSaveData._commanderID == commanderID)
            {
                return commanderSaveData._commmanderEXP;
            }
        }
        return 0;
    }

    [System.Serializable]
    public class CommanderStats
    {
        public string _commanderID = "";
        public int _commmanderEXP = 0;

        public CommanderStats(string commanderID, int commanderEXP)
        {
            _commanderID = commanderID;
            _commmanderEXP = commanderEXP;
        }
    }
}
