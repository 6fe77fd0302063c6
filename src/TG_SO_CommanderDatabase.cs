/*
 * Lookup asset listing commander assets. CleanCommanderDatabase, run from the inspector context
 * menu, removes null entries, walking backwards so each RemoveAt shifts only indices already
 * checked. GetCommanderByID returns the first commander with a matching ID, or null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = nameof(TG_SO_CommanderDatabase), menuName = "Database/Commander Database")]
public class TG_SO_CommanderDatabase : ScriptableObject
{
    [SerializeField]
    string commanderDataFolderPath;

    [SerializeField]
    List<TG_SO_CommanderData> m_CommanderDataList;

    [ContextMenu("Clean Commander Database")]
    public void CleanCommanderDatabase()
    {
        for (int i = m_CommanderDataList.Count - 1; i >= 0; i--)
        {
            TG_SO_CommanderData item = m_CommanderDataList[i];
            if (item == null)
            {
                m_CommanderDataList.RemoveAt(i);
            }
        }
    }

    public TG_SO_CommanderData GetCommanderByID(string id)
    {
        foreach (TG_SO_CommanderData item in m_CommanderDataList)
        {
            // With duplicate IDs, the earliest entry in the list is returned. A null entry left in
            // the list makes this access throw, so the clean-up should run after assets are
            // deleted.
            if (item.commanderID == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a new list each call, so callers may modify it freely.
    /// </summary>
    public List<TG_SO_CommanderData> GetAllCommanderData() { return new List<TG_SO_CommanderData>(m_CommanderDataList); }
}
