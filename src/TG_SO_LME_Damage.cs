/*
 * Land-mine effect that deals a fixed amount of damage, with NEUTRAL allegiance and optional armor
 * bypass, to each unit in the target runtime set strictly inside the radius.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Damage", menuName = "Data/LandMine/Effect/Damage")]
public class TG_SO_LME_Damage : TG_SO_LandMineEffect
{
    [SerializeField]
    int m_DamageOverTime;

    [SerializeField]
    TG_SO_UnitRuntimeSets m_TargetUnitRuntimeSet;

    [SerializeField]
    bool m_IgnoreArmor;

    public override void InvokeEffect(Vector3 minePos, float radius)
    {
        // Iterates from the end so that, if TakeDamage removes a unit from the set, the loop does
        // not skip the unit that shifted into its slot.
        for (int i = m_TargetUnitRuntimeSet.Count - 1; i >= 0; i--)
        {
            TG_Unit unit = m_TargetUnitRuntimeSet.GetObject(i);
            if (Vector3.Distance(unit.GetPosition(), minePos) < radius)
            {
                unit.TakeDamage(m_DamageOverTime, TG_Allegiance.NEUTRAL, false, m_IgnoreArmor);
            }
        }
    }
}
