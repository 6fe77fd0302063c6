/*
 * Ability effect that, when it starts, damages every unit in a runtime set that lies within a
 * radius of the caster. It then turns on the activation VFX if one is assigned. Update and end do
 * nothing.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GiveDamageToNearby", menuName = "Data/Ability/Effect/GiveDamageToNearby")]
public class TG_SO_AbEf_GiveDamageToNearby : TG_SO_AbilityEffect
{
    [SerializeField] private float m_Radius;
    [SerializeField] private TG_SO_UnitRuntimeSets m_UnitRuntimeSets;
    [SerializeField] private int m_DamageAmount;
    [SerializeField] private bool m_IgnoreArmor;

    public override void OnStart(TG_IHaveAbilities abilityUser)
    {
        var unitUser = (TG_Unit)abilityUser;

        // Walking from the last index down keeps the loop correct even if a damaged unit leaves
        // the set during TakeDamage.
        for (var i = m_UnitRuntimeSets.Count - 1; i >= 0; i--)
        {
            var currentList = m_UnitRuntimeSets.GetObject(i);
            var enemyPos = currentList.GetPosition();

            // The radius check is inclusive: with radius 3, a unit exactly 3 away is hit and one
            // 3.01 away is skipped.
            if(Vector3.Distance(unitUser.GetPosition(), enemyPos) > m_Radius) continue;
            
            // The caster's allegiance is passed along with the damage amount and the armor flag.
            currentList.TakeDamage(m_DamageAmount, unitUser.Allegiance,false, m_IgnoreArmor);
        }
        
        // The activation VFX is optional, so it is enabled only when one is assigned.
        if(OnActiveVfx)
            OnActiveVfx.SetActive(true);
    }

    public override void OnUpdate(TG_IHaveAbilities abilityUser)
    {
        
    }

    public override void OnEnd(TG_IHaveAbilities abilityUser)
    {
        
    }
}
