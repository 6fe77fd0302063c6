/*
 * Land-mine effect that restores a fixed amount of health to each unit in the target runtime set
 * strictly inside the radius.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Heal", menuName = "Data/LandMine/Effect/Heal")]
public class TG_SO_LME_Heal : TG_SO_LandMineEffect
{
    [SerializeField]
    int m_HealOverTime;

    [SerializeField]
    TG_SO_UnitRuntimeSets m_TargetUnitRuntimeSet;

    public override void InvokeEffect(Vector3 minePos, float radius)
    {
        // Iterates forward, unlike the damage effect, which is correct only while RestoreHealth
        // leaves the set's membership unchanged.
        for (int i = 0; i < m_TargetUnitRuntimeSet.Count; i++)
        {
            TG_Unit unit = m_TargetUnitRuntimeSet.GetObject(i);
            if (Vector3.Distance(unit.GetPosition(), minePos) < radius)
            {
                unit.RestoreHealth(m_HealOverTime);

            }
        }
    }
}
