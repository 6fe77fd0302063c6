using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A squad on the field. It spawns its members as units at the spawner building, keeps them behind
/// one leader, drops units as they die and removes itself once every body has decayed.
/// </summary>
public class TG_Squad : MonoBehaviour
{
    // Spacing of the ring the units spawn on around the squad's position.
    private const float SPAWN_RING_RADIUS = 1f;

    [Header("Unit")]
    // Carries the side: the player squad's unit is tagged PlayerUnit, the enemy's EnemyUnit.
    [SerializeField] private GameObject m_UnitPrefab;

    [Header("Runtime Sets")]
    [SerializeField] private TG_SO_SquadRuntimeSets m_SquadRuntimeSets;

    // Living units, the leader first.
    private List<TG_Unit> m_Units = new List<TG_Unit>();
    // Every unit spawned, kept until the last body has decayed.
    private List<TG_Unit> m_SpawnedUnits = new List<TG_Unit>();
    private TG_Unit m_Leader;

    /// <summary>
    /// Spawns each member's count of units with the card's stat mods. All units exist and know their
    /// leader before any starts its behaviour, so followers can take up the leader at once.
    /// </summary>
    public void Init(TG_SO_SquadData squadData, TG_Building building, List<TG_Stat> increaseStatsMod, List<TG_Stat> multiplyStatsMod)
    {
        int totalCount = squadData.GetMemberCount();
        List<TG_SO_UnitData> unitDataList = new List<TG_SO_UnitData>();
        foreach (TG_SquadMember member in squadData.SquadMembers)
        {
            for (int i = 0; i < member.m_Count; i++)
            {
                GameObject unitObject = Instantiate(m_UnitPrefab, transform, false);
                unitObject.name = member.m_UnitData.UnitName + " " + m_SpawnedUnits.Count;
                unitObject.transform.position = GetSpawnPosition(m_SpawnedUnits.Count, totalCount);
                // Awake reads the side from the tag and caches the transform, which Init needs.
                unitObject.SetActive(true);

                TG_Unit unit = unitObject.GetComponent<TG_Unit>();
                m_SpawnedUnits.Add(unit);
                m_Units.Add(unit);
                unitDataList.Add(member.m_UnitData);
            }
        }

        AssignLeader();

        for (int i = 0; i < m_SpawnedUnits.Count; i++)
        {
            m_SpawnedUnits[i].Init(unitDataList[i], increaseStatsMod, multiplyStatsMod);
            // The units walk out through their own building untargetable.
            m_SpawnedUnits[i].InitSpawnerCollisions(building.BuildingCollider, building.SpawnerTriggerCollider);
        }
    }

    public bool IsUnitInSquad(TG_Unit unit)
    {
        return m_Units.Contains(unit);
    }

    private void OnEnable()
    {
        if (m_SquadRuntimeSets)
        {
            m_SquadRuntimeSets.Add(this);
        }
    }

    private void OnDisable()
    {
        if (m_SquadRuntimeSets)
        {
            m_SquadRuntimeSets.Remove(this);
        }
    }

    private void Update()
    {
        // A squad that was never initialised has nothing to watch.
        if (m_SpawnedUnits.Count == 0)
        {
            return;
        }

        for (int i = m_Units.Count - 1; i >= 0; i--)
        {
            if (m_Units[i] == null || m_Units[i].IsDead)
            {
                m_Units.RemoveAt(i);
            }
        }

        if (m_Units.Count > 0)
        {
            // The first living unit takes over from a fallen leader.
            if (m_Leader == null || m_Leader.IsDead)
            {
                AssignLeader();
            }
            return;
        }

        // Every unit is dead: the squad goes once the last body has decayed (its object turned off),
        // so the units, which are its children, are not cut off in their death animation.
        for (int i = 0; i < m_SpawnedUnits.Count; i++)
        {
            if (m_SpawnedUnits[i] != null && m_SpawnedUnits[i].gameObject.activeSelf)
            {
                return;
            }
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// The first living unit leads (a leader has no leader of its own) and the others follow it.
    /// </summary>
    private void AssignLeader()
    {
        m_Leader = m_Units.Count > 0 ? m_Units[0] : null;
        for (int i = 0; i < m_Units.Count; i++)
        {
            m_Units[i].SetLeader(m_Units[i] == m_Leader ? null : m_Leader);
        }
    }

    /// <summary>
    /// The first unit stands on the squad's position and the rest on a ring around it, evenly
    /// apart, so the units do not spawn inside each other.
    /// </summary>
    private Vector3 GetSpawnPosition(int index, int totalCount)
    {
        Vector3 center = transform.position;
        if (index == 0 || totalCount <= 1)
        {
            return center;
        }

        float angle = (index - 1) * Mathf.PI * 2f / (totalCount - 1);
        return center + new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * SPAWN_RING_RADIUS;
    }
}
