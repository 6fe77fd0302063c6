using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Abstract base class representing a spell effect.
/// </summary>
public abstract class TG_SO_SpellEffect : ScriptableObject
{
    /// <summary>
    /// Subclasses read this radius as the reach of the effect around the spawn point.
    /// GetSpellRadius takes the largest one.
    /// </summary>
    [SerializeField]
    private float m_Radius;

    /// <summary>
    /// The targeted sets decide whose units an effect can reach. A spell affects enemies, allies or
    /// both only through these lists.
    /// </summary>
    [SerializeField]
    // lists of all unit or building set that script need to target
    private List<TG_SO_UnitRuntimeSets> m_TargetedUnitSets;

    [SerializeField]
    private List<TG_SO_BuildingRuntimeSets> m_TargetedBuildingSets;

    /// <summary>
    /// Invokes the spell effect at the specified spawn point.
    /// </summary>
    /// <param name="spawnPoint">The spawn point where the spell effect is invoked.</param>
    public abstract void InvokeEffect(Vector3 spawnPoint);

    public float Radius
    {
        get { return m_Radius; }
        set { m_Radius = value; }
    }

    public List<TG_SO_UnitRuntimeSets> TargetedUnitSets { get => m_TargetedUnitSets; set => m_TargetedUnitSets = value; }
    public List<TG_SO_BuildingRuntimeSets> TargetedBuildingSets { get => m_TargetedBuildingSets; set => m_TargetedBuildingSets = value; }
}
