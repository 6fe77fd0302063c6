/*
 * Applies every buff in the configured list to each unit in the targeted unit runtime sets that
 * stands within Radius of the spawn point. Building sets are not visited.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AddBuffs", menuName = "Data/Spell/Effect/Add Buffs")]
public class TG_SO_SE_AddBuffs : TG_SO_SpellEffect
{
    [SerializeField]
    private List<TG_SO_BuffData> m_BuffDataList = null;

    public override void InvokeEffect(Vector3 spawnPoint)
    {
        for(int i = 0; i < TargetedUnitSets.Count; i++)
        {
            // per runtime unit sets
            TG_SO_UnitRuntimeSets runtimeSets = TargetedUnitSets[i];
            for (int j = runtimeSets.Count - 1; j >= 0; j--)
            {
                // get every unit from runtimeSets
                TG_Unit unit = runtimeSets.GetObject(j);
                // The distance check is inclusive, so with Radius 5 a unit exactly 5 away still
                // receives the buffs.
                if (Vector3.Distance(unit.GetPosition(), spawnPoint) <= Radius)
                {
                    // apply buffs per unit
                    for (int k = 0; k < m_BuffDataList.Count; k++)
                    {
                        unit.AddBuff(m_BuffDataList[k]);
                    }
                }
            }
        }
    }

    public List<TG_SO_BuffData> GetBuffDataList()
    {
        // Returns the serialized list itself, so a caller's edits change this asset's buff list.
        return m_BuffDataList;
    }
}
