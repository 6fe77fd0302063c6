/*
 * Holds a list of unit data assets and a folder path. CleanUnitDatabase, shown as an inspector
 * button, removes null entries from the list.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "UnitDatabase", menuName = "Database/Unit Database")]
public class TG_SO_UnitDatabase : ScriptableObject
{
    public string unitDataFolderPath;
    public List<TG_SO_UnitData> unitListDatabase;

    [Button("Clean Null Unit From Database")]
    public void CleanUnitDatabase()
    {
        // Walks backwards so RemoveAt never shifts an index not yet checked. For example, [A,
        // null, null, B] removes index 2 and then index 1, leaving [A, B]. Unity's == null is also
        // true for destroyed assets.
        for(int i=unitListDatabase.Count-1;i>=0;i--)
        {
            if (unitListDatabase[i]==null)
            {
                unitListDatabase.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<TG_SO_UnitData> GetUnitDataList()
    {
        return unitListDatabase;
    }
}
