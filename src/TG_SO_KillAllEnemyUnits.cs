/*
 * On entry, deals every enemy in the runtime set damage equal to its own maximum health.
 */
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "KillAllEnemyUnits", menuName = "BehaviorTree/BattleManager/Action/KillAllEnemyUnits")]
public class TG_SO_KillAllEnemyUnits : TG_SO_StateAction
{
    [SerializeField] private TG_SO_UnitRuntimeSets m_EnemyRuntimeSets;

    public override void StartAction(TG_StateController controller)
    {
        // Goes from the last index down, so a unit dropping out of the set as it dies shifts none
        // of those still to visit.
        for (int x = m_EnemyRuntimeSets.Count - 1; x >= 0; x--)
        {
            TG_Unit enemy = m_EnemyRuntimeSets.GetObject(x);
            enemy.TakeDamage(enemy.GetMaxHealth(), TG_Allegiance.NEUTRAL, true, true);
        }
    }

    public override void UpdateAction(TG_StateController controller)
    {
        
    }
}
