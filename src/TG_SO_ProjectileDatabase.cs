/*
 * Asset listing projectile prefabs with a folder path. The context-menu clean-up removes null
 * entries, walking from the end so that removals do not shift indices not yet checked.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ProjectileDatabase", menuName = "Database/Projectile Database")]
public class TG_SO_ProjectileDatabase : ScriptableObject
{
    public string ProjectileDataFolderPath;
    public List<GameObject> m_ProjectileList;

    [ContextMenu("Clean Null Projectile Data")]
    public void CleanProjectileDatabase()
    {
        for (int i = m_ProjectileList.Count - 1; i >= 0; i--)
        {
            var item = m_ProjectileList[i];
            if (item == null)
            {
                m_ProjectileList.RemoveAt(i);
            }
        }
    }
}
