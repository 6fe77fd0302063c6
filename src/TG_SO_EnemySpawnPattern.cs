/*
 * Spawn pattern asset: an ID, a name, an ordered list of spawn chunks, and a loop start index.
 * InitializeData sets all four at once and keeps the caller's chunk list by reference.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "EnemySpawnPattern", menuName = "Data/Enemy/SpawnPattern")]
public class TG_SO_EnemySpawnPattern : ScriptableObject
{
    [SerializeField]
    string m_PaternId = "";

    [SerializeField]
    string m_PaternName = "";

    /// <summary>
    /// Intended as an index into m_EnemySpawnChunks, but nothing here checks it against the chunk
    /// count.
    /// </summary>
    [SerializeField]
    int m_LoopStartIndex;

    [SerializeField]
    List<TG_EnemySpawnChunk> m_EnemySpawnChunks = new List<TG_EnemySpawnChunk>();

    #region PROPERTIES
    public string PaternId => m_PaternId;
    public string PaternName => m_PaternName;
    public int LoopStartIndex => m_LoopStartIndex;
    public List<TG_EnemySpawnChunk> EnemySpawnChunks => m_EnemySpawnChunks;
    #endregion

    #region UTILITIES
    public void InitializeData(string m_PaternId, string m_PaternName, int m_LoopStartIndex, List<TG_EnemySpawnChunk> m_EnemySpawnChunks)
    {
        this.m_PaternId = m_PaternId;
        this.m_PaternName = m_PaternName;
        this.m_LoopStartIndex = m_LoopStartIndex;
        this.m_EnemySpawnChunks = m_EnemySpawnChunks;
    }
    #endregion
}
