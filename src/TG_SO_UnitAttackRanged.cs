/*
 * Ranged unit attack: it plays a tweened attack sequence of one or more hits, and each hit spawns
 * a pooled projectile that carries the damage and attack effects. PlayAttackSequence builds and
 * times the sequence. CreateProjectile runs as each hit's callback and sets up the projectile from
 * this asset's settings and the unit's current stats. When the whole sequence ends, the unit is
 * told the attack completed.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Rensarex.FFT;
using UnityEngine;

[CreateAssetMenu(fileName = "AttackRanged", menuName = "Unit/Attack/AttackRanged")]
public class TG_SO_UnitAttackRanged : TG_SO_UnitAttack
{
    [Header("Projectile's Properties")]
    [SerializeField] private GameObject projectilePrefab;
    [Space(5.0f)]
    [SerializeField] private TG_SO_AttackMotion projectileMotion;

    [Space(5.0f)]
    [Header("Ranged Attack's Properties")]
    [SerializeField] private float speed;
    [SerializeField] private float deceleration;
    [SerializeField] private float lifetime;

    [SerializeField] private bool isPiercing;
    [SerializeField] private bool isHoming;
    [SerializeField] private bool ignoreOtherThanTarget;

    #region Getter&Setter
    public float Speed { get { return speed; } set { speed = value; } }
    public float Deceleration { get { return deceleration; } set { deceleration = value; } }
    public float Lifetime { get { return lifetime; } set { lifetime = value; } }

    public bool IsPiercing { get { return isPiercing; } set { isPiercing = value; } }
    public bool IsHoming { get { return isHoming; } set { isHoming = value; } }
    public bool IgnoreOtherThanTarget { get { return ignoreOtherThanTarget; } set { ignoreOtherThanTarget = value; } }

    public TG_SO_AttackMotion ProjectileMotion { get { return projectileMotion; } set { projectileMotion = value; } }
    public GameObject ProjectilePrefab { get { return projectilePrefab; } set { projectilePrefab = value; } }
    #endregion 

    /// <summary>
    /// Returns the sequence already playing; the controller must be a TG_Unit.
    /// </summary>
    public override Sequence PlayAttackSequence(TG_StateController stateController, TG_IDamageable target)
    {
        TG_Unit unitController = (TG_Unit)stateController;

        int hitsPerAttack = unitController.GetHitsPerAttack();
        float hitDelay = unitController.GetHitDelay();
        TG_SO_AttackAnim anim = unitController.GetAttackAnim();

        Sequence attackSequence = DOTween.Sequence().SetId(unitController.UnitData.UnitId + " attackSequence - ranged");
        // Builds hits separated by hitDelay with none after the last, so 3 hits with a 0.2 delay
        // give hit, 0.2, hit, 0.2, hit.
        for (int hits = 0; hits < hitsPerAttack; hits++)
        {
            //append the hit sequence with callback to create projectile and deal damage
            if(anim)
            {
                Sequence attackAnimSeq = anim.GetHitSequence(unitController, () =>CreateProjectile(unitController, target));
                attackAnimSeq.SetAutoKill(true);
                attackSequence.Append(attackAnimSeq);

            }
            else
            {
                // Without an attack animation, a 0.01 second punch scale on the head renderer
                // serves as the hit and creates the projectile when it completes.
                Tween punchHitTween = unitController.HeadRenderer.transform.DOPunchScale(Vector3.one, 0.01f, 10, 1.0f).OnComplete(() => CreateProjectile(unitController, target));
                punchHitTween.SetAutoKill(true);
                attackSequence.Append(punchHitTween);

            }

            if (hits != hitsPerAttack - 1)
            {
                //interval between hits / attack
                attackSequence.AppendInterval(hitDelay);
            }

        }

        // Scales playback so the sequence lasts the unit's attack animation time. For example, 1.2
        // seconds of hits against an animation time of 0.6 gives a time scale of 2, ending in 0.6
        // seconds. A sequence with no length gives a ratio of 0 and keeps normal speed.
        float attackSpeedOffset = attackSequence.Duration(true) / unitController.GetAttackAnimTime();
        if (attackSpeedOffset == 0f)
        {
            attackSequence.timeScale = 1f;
        }
        else
        {
            attackSequence.timeScale = 1.0f * attackSpeedOffset;
        }

        attackSequence.OnComplete(() =>
        {
            unitController.OnAttackCompleted(target);
        }).SetAutoKill(true);

        attackSequence.Play();
        return attackSequence;
    }

    /// <summary>
    /// Damage and the critical flag are fetched for each projectile, so every hit of a multi-hit
    /// attack asks the unit anew.
    /// </summary>
    public void CreateProjectile(TG_Unit unitController, TG_IDamageable target)
    {
        //create projectile
        bool isCriticalAttack;
        int damage = unitController.GetDamage(out isCriticalAttack);
        GameObject projectileSpawn = MyTools_GenericSingleton<TG_ProjectileManager>.Instance.GetPooledProjectile(ProjectilePrefab);

        TG_Projectile projectile = projectileSpawn.GetComponent<TG_Projectile>();
        // The projectile starts above the unit's position by its hitbox radius.
        Vector3 newStartPos = new Vector3(unitController.GetPosition().x, unitController.GetPosition().y + unitController.HitboxRadius, unitController.GetPosition().z);
        projectile.transform.position = newStartPos;
        TG_Allegiance unitAllegiance = unitController.Allegiance;
        // Target runtime sets are chosen from the shooter's allegiance at the moment of firing.
        projectile.Init(unitController, target, damage, isCriticalAttack, Speed, IsHoming, IgnoreOtherThanTarget, unitController.GetOnHitAttackEffects(), unitController.GetOnTargetKilledAttackEffects(), unitController.GetAttackEffectRanges(),
            ProjectileMotion, GetTargetUnitRuntimeSet(unitAllegiance), GetTargetBuildingRuntimeSet(unitAllegiance), unitAllegiance);
    }

    public GameObject GetProjectilePrefab()
    {
        return ProjectilePrefab;
    }
}
