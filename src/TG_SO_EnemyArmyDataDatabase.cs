/*
 * Lookup asset for enemy armies. A context-menu clean-up removes null entries, walking from the
 * end so removals do not shift indices not yet checked. GetEnemyArmyDataByID returns the first
 * army whose ArmyID matches, or null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "EnemyArmyDataDatabase", menuName = "Database/EnemyArmyDatabase")]
public class TG_SO_EnemyArmyDataDatabase : ScriptableObject
{
    public string enemiesDataFolderPath;

    [SerializeField]
    List<TG_SO_EnemyArmyData> enemyArmyDataList;

    [ContextMenu("Clean Enemy Army Database")]
    public void CleanEnemyArmyDatabase()
    {
        for (int i = enemyArmyDataList.Count - 1; i >= 0; i--)
        {
            TG_SO_EnemyArmyData item = enemyArmyDataList[i];
            if (item == null)
            {
                enemyArmyDataList.RemoveAt(i);
            }
        }
    }

    public TG_SO_EnemyArmyData GetEnemyArmyDataByID(string id)
    {
        foreach (TG_SO_EnemyArmyData item in enemyArmyDataList)
        {
            // A null entry in the list makes this access throw, so the clean-up should run after
            // army assets are deleted.
            if (item.ArmyID == id)
            {
                return item;
            }
        }
        return null;
    }
}
