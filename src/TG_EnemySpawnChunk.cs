/*
 * Describes one timed segment of an enemy spawn pattern: how long it lasts, how many squads it
 * spawns, and a weighted table that picks which squad index to spawn. Weights are laid out as
 * back-to-back ranges, so entry i covers from the sum of earlier weights up to that sum plus its
 * own weight. The constructor and ReCalculateWeight build the ranges the same way, and
 * ReCalculateWeight also runs when the inspector list changes. GetSquadToSpawnIndex draws a random
 * number and returns the entry whose range contains it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[Serializable]
public class TG_EnemySpawnChunk
{
    [BoxGroup("CHUNK PROPERTIES")]
    [ReadOnly]
    [SerializeField]
    private int m_TotalWeight;

    [BoxGroup("CHUNK PROPERTIES")]
    [SerializeField]
    int m_SquadToSpawn = 3;

    [BoxGroup("CHUNK PROPERTIES")]
    [OnValueChanged("ReCalculateWeight", true)]
    [SerializeField]
    List<TG_WeightRandom> m_SquadSpawnWeights = new List<TG_WeightRandom>();

    [BoxGroup("CHUNK PROPERTIES")]
    [SerializeField]
    private float m_ChunkDuration = 10;

    #region CONSTRUCTOR
    /// <summary>
    /// Example: weights {2, 3, 5} produce ranges 0–2, 2–5 and 5–10, with a total of 10. Entries are
    /// appended to the list created by the field initializer.
    /// </summary>
    public TG_EnemySpawnChunk(int m_SquadToSpawn, float chunkDuration, List<int> weights)
    {
        this.m_SquadToSpawn = m_SquadToSpawn;
        ChunkDuration = chunkDuration;
        m_TotalWeight = 0;

        //Calculate weight
        for (int i = 0; i < weights.Count; i++)
        {
            //Configure weight range
            TG_MinMax newRange = new TG_MinMax(m_TotalWeight, m_TotalWeight + weights[i]);
            //Create weight random
            TG_WeightRandom newEnemyTypeWeight = new TG_WeightRandom(weights[i], newRange);
            m_TotalWeight += weights[i];
            m_SquadSpawnWeights.Add(newEnemyTypeWeight);
        }
    }
    #endregion

    #region PROPERTIES
    public int SquadToSpawn => m_SquadToSpawn;
    public float ChunkDuration { get => m_ChunkDuration; private set => m_ChunkDuration = value; }
    #endregion

    public int GetSquadToSpawnIndex()
    {
        // The total is read from the last entry's range maximum rather than from m_TotalWeight, so
        // the ranges must already be built in order. The last entry is indexed directly, so at
        // least one weight entry is expected.
        int totalWeight = (int)m_SquadSpawnWeights[m_SquadSpawnWeights.Count - 1].WeightRange.maxValue;
        if(totalWeight == 0 || m_SquadToSpawn == 0)
        {
            return -1;
        }

        // The integer overload of Random.Range excludes the maximum, so a total of 10 draws 0 to
        // 9. If ranges share a boundary value such as 2, the first entry in list order that
        // accepts it wins.
        int randomNum = UnityEngine.Random.Range(0, totalWeight);
        for (int i = 0; i < m_SquadSpawnWeights.Count; i++)
        {
            if (m_SquadSpawnWeights[i].IsValueInRange(randomNum))
            {
                return i;
            }
        }

        // Reached only when no entry accepted the drawn number, and index 0 is then used.
        return 0;
    }

    #region UTILITIES
    //Re Calculate Weight whenever there are changes in weight list
    public void ReCalculateWeight()
    {
        // Each entry is rebuilt from its own Weight, so editing one weight shifts the ranges of
        // every entry after it.
        m_TotalWeight = 0;
        for (int i = 0; i < m_SquadSpawnWeights.Count; i++)
        {
            int currentWeight = m_SquadSpawnWeights[i].Weight;

            //Calculate new range
            TG_MinMax newRange = new TG_MinMax(m_TotalWeight, m_TotalWeight + currentWeight);

            //recreate new weight
            m_SquadSpawnWeights[i] = new TG_WeightRandom(currentWeight, newRange);

            //increment total weight
            m_TotalWeight += currentWeight;
        }
    }
    #endregion

}
