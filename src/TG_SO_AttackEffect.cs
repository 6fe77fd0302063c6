using UnityEngine;

/// <summary>
/// Something an attack does to what it strikes besides the damage: run on hit before the damage, or
/// on kill after it. The projectile is the one that struck, or null for a melee hit.
/// </summary>
public abstract class TG_SO_AttackEffect : ScriptableObject
{
    public abstract void ExecuteAttackEffect(TG_IAttacker attacker, TG_IDamageable target, TG_Projectile projectile);
}
