/*
 * Restores a fixed amount of health to each unit in the targeted unit runtime sets that stands
 * within Radius of the spawn point. Buildings are not healed.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "HealArea", menuName = "Data/Spell/Effect/Heal Area")]
public class TG_SO_SE_HealArea : TG_SO_SpellEffect
{
    [SerializeField]
    private int healingVaue = 50;

    public override void InvokeEffect(Vector3 spawnPoint)
    {
        for (int i = 0; i < TargetedUnitSets.Count; i++)
        {
            // per runtime unit sets
            TG_SO_UnitRuntimeSets runtimeSets = TargetedUnitSets[i];
            for (int j = runtimeSets.Count - 1; j >= 0; j--)
            {
                // get every unit from runtimeSets
                TG_Unit unit = runtimeSets.GetObject(j);
                // The check is inclusive, so with Radius 3 a unit exactly 3 away is healed.
                if (Vector3.Distance(unit.GetPosition(), spawnPoint) <= Radius)
                {
                    unit.RestoreHealth(healingVaue);
                }
            }
        }
    }
}
