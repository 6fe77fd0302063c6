using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks what a landing hit strikes: the target it struck, plus, with a radius above zero, every
/// live unit and standing building of the target sets whose hitbox lies within the radius of the
/// hit position. A radius of zero is a single-target hit, and a ground hit then strikes nothing.
/// </summary>
[CreateAssetMenu(fileName = "AttackEffectRange", menuName = "Unit/Attack/AttackEffectRange")]
public class TG_SO_AttackEffectRange : ScriptableObject
{
    [SerializeField] private float m_Radius;

    public float Radius { get => m_Radius; set => m_Radius = value; }

    public List<TG_IDamageable> GetTargetsOnRange_OnHit(Vector3 hitPosition, List<TG_SO_UnitRuntimeSets> targetUnitRuntimeSets,
        List<TG_SO_BuildingRuntimeSets> targetBuildingRuntimeSets, TG_IDamageable hit)
    {
        List<TG_IDamageable> targets = new List<TG_IDamageable>();
        if (hit != null)
        {
            targets.Add(hit);
        }

        if (m_Radius <= 0)
        {
            return targets;
        }

        if (targetUnitRuntimeSets != null)
        {
            foreach (TG_SO_UnitRuntimeSets unitSet in targetUnitRuntimeSets)
            {
                // Inactive and dead units are already left out by the set.
                foreach (TG_Unit unit in unitSet.GetCollidedUnitsByRadius(hitPosition, m_Radius))
                {
                    if (unit.Targetable && !targets.Contains(unit))
                    {
                        targets.Add(unit);
                    }
                }
            }
        }

        if (targetBuildingRuntimeSets != null)
        {
            foreach (TG_SO_BuildingRuntimeSets buildingSet in targetBuildingRuntimeSets)
            {
                foreach (TG_Building building in buildingSet.GetCollidedBuildingByRadius(hitPosition, m_Radius))
                {
                    if (!building.IsDisabled() && !targets.Contains(building))
                    {
                        targets.Add(building);
                    }
                }
            }
        }

        return targets;
    }
}
