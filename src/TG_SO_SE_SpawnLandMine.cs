using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Represents a spell effect that spawns land mines at random positions within a spawn area.
/// </summary>
[CreateAssetMenu(fileName = "SpawnLandMine", menuName = "Data/Spell/Effect/SpawnLandMine")]
public class TG_SO_SE_SpawnLandMine : TG_SO_SpellEffect
{
    [SerializeField]
    private TG_SO_LandMineData m_LandMineData;

    [SerializeField]
    private int m_LandMineCount;

    /// <summary>
    /// Invokes the spell effect at the specified spawn point.
    /// </summary>
    /// <param name="spawnPoint">The spawn point where the spell effect is invoked.</param>
    public override void InvokeEffect(Vector3 spawnPoint)
    {
        // The manager is given the mine's own effect radius along with the count, which it uses to
        // choose positions.
        List<Vector3> spawnPosList = MyTools_GenericSingleton<TG_LandMineManager>.Instance.GetRandomLandMinePos(spawnPoint, Radius, m_LandMineData.EffectRadius, m_LandMineCount);
        // The loop runs m_LandMineCount times, not over the list size. If the manager returns
        // fewer positions, indexing throws.
        for (int i = 0; i < m_LandMineCount; i++)
        {
            MyTools_GenericSingleton<TG_LandMineManager>.Instance.SpawnLandMine(m_LandMineData, spawnPosList[i]);
        }
    }
}
