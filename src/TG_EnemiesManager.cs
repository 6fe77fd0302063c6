/*
 * Spawns enemy squads from a repeating spawn pattern made of timed chunks. Awake takes the army
 * and the pattern from the debugger or the persistents. Update then spreads each chunk's squads
 * evenly across its duration, trains them at the enemy base, and moves to the next chunk when time
 * runs out, looping back to the pattern's loop start. FixedUpdate finds the enemy base on its own
 * and keeps the base health UI in sync with it.
 */
using UnityEngine;

public class TG_EnemiesManager : MonoBehaviour
{
    [Header("Building")]
    [SerializeField] private TG_SO_BuildingRuntimeSets m_BuildingRuntimeSets;
    /// <summary>
    /// Found lazily, by Update before the first spawn or by FixedUpdate, because the base may not
    /// be registered yet when Awake runs.
    /// </summary>
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private TG_Building m_EnemyBase;

    [Header("Chunk Pointer")]
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private int m_CurrentChunkIndex;

    [Header("Timer")]
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private float m_ChunkTimeCounter;
    /// <summary>
    /// Seconds between squads in the current chunk; 0 means the chunk spawns nothing.
    /// </summary>
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private float m_SquadTrainDelay;
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private float m_SquadTrainDelayCounter;

    [Header("Spawner")]
    [SerializeField] private TG_SO_SquadSpawner m_SquadSpawner;
    [SerializeField] private Transform m_UnitsHolder;

    [Header("UI")]
    [SerializeField] private TG_BaseHealthUI m_EnemyBaseUI;

    [Header("Others")]
    private TG_SO_EnemyArmyData m_CurrentArmyData;
    private TG_SO_EnemySpawnPattern m_CurrentSpawnPattern;
    [SerializeField] private TG_SO_Persistents m_Persistents;
    [SerializeField] private TG_SO_GlobalStatsMod m_GlobalStatsMod;

    [Header("Debug")]
    [SerializeField] private TG_SO_BattleSceneDebugger m_BattleSceneDebuger;


    void Awake()
    {
        // Both the army and the spawn pattern switch on the same debug flag, so debug mode always
        // replaces them together.
        if(m_BattleSceneDebuger.m_EnemyArmy_DebugMode) { m_CurrentArmyData = m_BattleSceneDebuger.m_EnemyArmy_Value; }
        else { m_CurrentArmyData = m_Persistents.battlePersistents.enemyArmyData; }

        if (m_BattleSceneDebuger.m_EnemyArmy_DebugMode) { m_CurrentSpawnPattern = m_BattleSceneDebuger.m_EnemySpawnPattern_Value; }
        else { m_CurrentSpawnPattern = m_Persistents.battlePersistents.enemySpawnPattern; }

        m_CurrentChunkIndex = 0;
        m_ChunkTimeCounter = 0;
        UpdateSquadSpawnDelay();
        m_SquadTrainDelayCounter = 0;
    }

    void Update()
    {
        if (!m_CurrentArmyData) { return; }

        // The spawn counter is reset only after a squad is trained. When no squad is chosen, it
        // stays at the threshold and the next frame tries again.
        if (m_SquadTrainDelay != 0) 
        {
            //Check squad data and building to train
            if (m_SquadTrainDelayCounter >= m_SquadTrainDelay)
            {
                var squadToSpawn = GetSquadToSpawn();
                if (squadToSpawn == null)
                {
                    Debug.LogWarning(squadToSpawn);
                }
                else
                {
                    if (m_EnemyBase == null) { m_EnemyBase = m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE)[0]; }

                    if (squadToSpawn != null) { TrainSquad(squadToSpawn, m_EnemyBase); }

                    m_SquadTrainDelayCounter = 0;
                }
            }
            else { m_SquadTrainDelayCounter += Time.deltaTime; }
        }

        //Check delay and chunk pointer
        if (m_ChunkTimeCounter >= GetChunkTimer())
        {
            m_CurrentChunkIndex += 1;
            // Example: with 4 chunks and a LoopStartIndex of 2, the order is 0, 1, 2, 3, 2, 3, and
            // so on.
            if (m_CurrentChunkIndex == m_CurrentSpawnPattern.EnemySpawnChunks.Count)
            {
                m_CurrentChunkIndex = m_CurrentSpawnPattern.LoopStartIndex;
            }
            UpdateSquadSpawnDelay();
            m_ChunkTimeCounter = 0;
        }
        else { m_ChunkTimeCounter += Time.deltaTime; }
    }

    void FixedUpdate()
    {
        if (m_EnemyBase)
        {
            // A disabled base shows 0 of 0 health.
            if (m_EnemyBase.IsDisabled()) { m_EnemyBaseUI.UpdateHealth(0, 0); }
            else { m_EnemyBaseUI.UpdateHealth(m_EnemyBase.GetCurrentHealth(), m_EnemyBase.GetMaxHealth()); }
        }
        else
        {
            if (m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE).Count > 0)
            {
                m_EnemyBase = m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE)[0];
                m_EnemyBaseUI.Init(null, m_EnemyBase.GetCurrentHealth(), m_EnemyBase.GetMaxHealth());
            }
        }
    }

    private void UpdateSquadSpawnDelay()
    {
        // An index out of range only logs an error and keeps the previous delay.
        if (m_CurrentChunkIndex >= m_CurrentSpawnPattern.EnemySpawnChunks.Count)
        {
            Debug.Log("m_CurrencChunkIndex : " + m_CurrentChunkIndex);
            Debug.Log("m_CurrentArmyData.SpawnPattern.EnemySpawnChunks.Count : " + m_CurrentSpawnPattern.EnemySpawnChunks.Count);
            Debug.LogError("PROBLEMS WITH CHUNK INDEX");
            return;
        }
        var squadCountToSpawn = m_CurrentSpawnPattern.EnemySpawnChunks[m_CurrentChunkIndex].SquadToSpawn;
        if (squadCountToSpawn > 0)
        {
            // Example: a 30-second chunk with 5 squads trains one squad every 6 seconds.
            m_SquadTrainDelay = GetChunkTimer() / squadCountToSpawn;
        }
        else
        {
            m_SquadTrainDelay = 0;
        }
    }

    private float GetChunkTimer()
    {
        // Duration plus the flat modifier, then scaled by one plus the multiplier and clamped at
        // zero. Example: 20 + 5 = 25, and with a multiplier of 0.2 the result is 30.
        float chunkTimer = m_CurrentSpawnPattern.EnemySpawnChunks[m_CurrentChunkIndex].ChunkDuration + m_GlobalStatsMod.IncreaseChunkTimeMod;
        chunkTimer += chunkTimer * m_GlobalStatsMod.MultiplyChunkTimeMod;
        chunkTimer = Mathf.Max(0, chunkTimer);
        return chunkTimer;
    }

    private TG_SO_SquadData GetSquadToSpawn()
    {
        var squadIndexToSpawn = m_CurrentSpawnPattern.EnemySpawnChunks[m_CurrentChunkIndex].GetSquadToSpawnIndex();

        // An index of -1 from the chunk means nothing to spawn, which Update logs as a warning.
        if(squadIndexToSpawn == -1) { return null; }

        int numOfTry = 0;
        // Indices past the end of the army's squad list are drawn again. After more than five
        // draws the index is forced to 0, which needs at least one squad in the list.
        while(squadIndexToSpawn >= m_CurrentArmyData.SquadList.Count)
        {
            squadIndexToSpawn = m_CurrentSpawnPattern.EnemySpawnChunks[m_CurrentChunkIndex].GetSquadToSpawnIndex();
            numOfTry++;
            if(numOfTry > 5)
            {
                squadIndexToSpawn = 0;
            }
        }

        return m_CurrentArmyData.SquadList[squadIndexToSpawn];
    }

    private void TrainSquad(TG_SO_SquadData squadData, TG_Building building)
    {
        Vector3 spawnPosition = building.transform.position;

        if (gameObject)
        {
            m_SquadSpawner.SpawnSquad(squadData, building, m_UnitsHolder, spawnPosition);
        }
    }
}
