using UnityEngine;

/// <summary>
/// Represents a spell effect that damages all units within a specified area.
/// </summary>
[CreateAssetMenu(fileName = "DamageArea", menuName = "Data/Spell/Effect/Damage Area")]
public class TG_SO_SE_DmgArea : TG_SO_SpellEffect
{
    [SerializeField]
    private int m_Damage = 100;

    // if true, unit armor will not taken in calculation
    [SerializeField]
    private bool m_IgnoreArmor = true;

    /// <summary>
    /// Invokes the spell effect at the specified spawn point by damaging all units within the effect's radius.
    /// </summary>
    /// <param name="spawnPoint">The spawn point where the spell effect is invoked.</param>
    public override void InvokeEffect(Vector3 spawnPoint)
    {
        // Damage is always credited to PLAYER, whichever side casts.
        for (int i = 0; i < TargetedUnitSets.Count; i++)
        {
            // per runtime unit sets
            TG_SO_UnitRuntimeSets runtimeSets = TargetedUnitSets[i];
            for (int j = runtimeSets.Count - 1; j >= 0; j--)
            {
                // get every unit from runtimeSets
                TG_Unit unit = runtimeSets.GetObject(j);
                // Units use an inclusive range test.
                if (Vector3.Distance(unit.GetPosition(), spawnPoint) <= Radius)
                {
                    // implement damage per unit
                    unit.TakeDamage(m_Damage, TG_Allegiance.PLAYER, isCritical: false, ignoreArmor: m_IgnoreArmor);
                }
            }
        }
        for (int i = 0; i < TargetedBuildingSets.Count; i++)
        {
            // per runtime building sets
            TG_SO_BuildingRuntimeSets runtimeSets = TargetedBuildingSets[i];
            for (int j = runtimeSets.Count - 1; j >= 0; j--)
            {
                // get every building from runtimeSets
                TG_Building unit = runtimeSets.GetObject(j);
                // Buildings use a strict less-than test, unlike the units above. A building
                // exactly on the radius takes no damage.
                if (Vector3.Distance(unit.GetPosition(), spawnPoint) < Radius)
                {
                    // implement damage per building
                    unit.TakeDamage(m_Damage, TG_Allegiance.PLAYER, isCritical: false, ignoreArmor: m_IgnoreArmor);
                }
            }
        }
    }
}
