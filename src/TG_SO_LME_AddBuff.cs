/*
 * Land-mine effect that gives the configured buff to each unit in the target runtime set within
 * radius of the mine. Units exactly at the radius are included, unlike in the damage and heal
 * effects, which use a strict comparison.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AddBuff", menuName = "Data/LandMine/Effect/AddBuff")]
public class TG_SO_LME_AddBuff : TG_SO_LandMineEffect
{
    [SerializeField]
    TG_SO_BuffData m_BuffData;

    [SerializeField]
    TG_SO_UnitRuntimeSets m_TargetUnitRuntimeSet;

    public override void InvokeEffect(Vector3 minePos, float radius)
    {
        for (int i = 0; i < m_TargetUnitRuntimeSet.Count; i++)
        {
            TG_Unit unit = m_TargetUnitRuntimeSet.GetObject(i);
            if(Vector3.Distance(unit.GetPosition(),minePos) <= radius)
            {
                unit.AddBuff(m_BuffData);
            }
        }
    }
}
