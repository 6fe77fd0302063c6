using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A unit's attack. On its own it is a melee attack that strikes the target at the moment each hit
/// lands; TG_SO_UnitAttackRanged fires projectiles instead.
/// </summary>
[CreateAssetMenu(fileName = "AttackMelee", menuName = "Unit/Attack/AttackMelee")]
public class TG_SO_UnitAttack : TG_SO_Attack
{
    /// <summary>
    /// Assumes the controller is a TG_Unit; any other controller makes the cast throw.
    /// </summary>
    public override Sequence PlayAttackSequence(TG_StateController stateController, TG_IDamageable target)
    {
        TG_Unit unitController = (TG_Unit)stateController;

        int hitsPerAttack = unitController.GetHitsPerAttack();
        float hitDelay = unitController.GetHitDelay();
        TG_SO_AttackAnim anim = unitController.GetAttackAnim();

        Sequence attackSequence = DOTween.Sequence().SetId(unitController.UnitData.UnitId + " attackSequence - melee");
        // One hit tween per hit with hitDelay between hits, as the ranged attack builds it.
        for (int hits = 0; hits < hitsPerAttack; hits++)
        {
            if (anim)
            {
                // The strike lands when the animation calls back, not when the sequence starts.
                Sequence attackAnimSeq = anim.GetHitSequence(unitController, () => StrikeTarget(unitController, target));
                attackAnimSeq.SetAutoKill(true);
                attackSequence.Append(attackAnimSeq);
            }
            else
            {
                // Without an attack animation a short punch of the head stands in for the swing.
                Tween punchHitTween = unitController.HeadRenderer.transform.DOPunchScale(Vector3.one, 0.01f, 10, 1.0f).OnComplete(() => StrikeTarget(unitController, target));
                punchHitTween.SetAutoKill(true);
                attackSequence.Append(punchHitTween);
            }

            if (hits != hitsPerAttack - 1)
            {
                attackSequence.AppendInterval(hitDelay);
            }
        }

        // The sequence is sped up or slowed down to last the unit's attack animation time.
        float attackSpeedOffset = attackSequence.Duration(true) / unitController.GetAttackAnimTime();
        attackSequence.timeScale = attackSpeedOffset == 0f ? 1f : attackSpeedOffset;

        attackSequence.OnComplete(() =>
        {
            unitController.OnAttackCompleted(target);
        }).SetAutoKill(true);

        attackSequence.Play();
        return attackSequence;
    }

    /// <summary>
    /// One melee hit. Damage is rolled per hit, the attack's ranges pick what is struck around the
    /// target (the target alone when it has none), on-hit effects run before the damage and on-kill
    /// effects after it, as a projectile resolves its hit. Armour is taken off by TakeDamage.
    /// </summary>
    public void StrikeTarget(TG_Unit unitController, TG_IDamageable target)
    {
        TG_Allegiance allegiance = unitController.Allegiance;
        // A unit that died during the swing, or a target that died or changed side, is not struck.
        if (unitController.IsDead || target == null || target.IsDisabled(allegiance))
        {
            return;
        }

        bool isCritical;
        int damage = unitController.GetDamage(out isCritical);

        List<TG_IDamageable> struckTargets = new List<TG_IDamageable>();
        List<TG_SO_AttackEffectRange> ranges = unitController.GetAttackEffectRanges();
        if (ranges.Count == 0)
        {
            struckTargets.Add(target);
        }
        for (int i = 0; i < ranges.Count; i++)
        {
            List<TG_IDamageable> rangeTargets = ranges[i].GetTargetsOnRange_OnHit(target.GetPosition(),
                GetTargetUnitRuntimeSet(allegiance), GetTargetBuildingRuntimeSet(allegiance), target);
            for (int j = 0; j < rangeTargets.Count; j++)
            {
                if (!struckTargets.Contains(rangeTargets[j]))
                {
                    struckTargets.Add(rangeTargets[j]);
                }
            }
        }

        // Read once per hit, because reading them uses up limited attack effect mods.
        List<TG_SO_AttackEffect> onHitEffects = unitController.GetOnHitAttackEffects();
        List<TG_SO_AttackEffect> onKillEffects = unitController.GetOnTargetKilledAttackEffects();
        for (int i = 0; i < struckTargets.Count; i++)
        {
            TG_IDamageable struck = struckTargets[i];
            for (int j = 0; j < onHitEffects.Count; j++)
            {
                onHitEffects[j].ExecuteAttackEffect(unitController, struck, null);
            }

            struck.TakeDamage(damage, allegiance, isCritical, false);

            if (struck is TG_Unit struckUnit && struckUnit.GetCurrentHealth() <= 0)
            {
                for (int j = 0; j < onKillEffects.Count; j++)
                {
                    onKillEffects[j].ExecuteAttackEffect(unitController, struck, null);
                }
            }
        }
    }
}
