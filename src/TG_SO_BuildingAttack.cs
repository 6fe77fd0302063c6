using DG.Tweening;
using UnityEngine;

/// <summary>
/// A building's attack: every hit fires a projectile from the building's projectile source.
/// </summary>
[CreateAssetMenu(fileName = "BuildingAttack", menuName = "Data/Building/Attack")]
public class TG_SO_BuildingAttack : TG_SO_Attack
{
    [Header("Projectile's Properties")]
    [SerializeField] private GameObject m_ProjectilePrefab;
    [Space(5.0f)]
    [SerializeField] private TG_SO_AttackMotion m_ProjectileMotion;

    [Space(5.0f)]
    [SerializeField] private float m_ProjectileSpeed = 10f;
    [SerializeField] private bool m_IsHoming;
    [SerializeField] private bool m_IgnoreOtherThanTarget;

    #region Getter&Setter
    public GameObject ProjectilePrefab { get => m_ProjectilePrefab; set => m_ProjectilePrefab = value; }
    public TG_SO_AttackMotion ProjectileMotion { get => m_ProjectileMotion; set => m_ProjectileMotion = value; }
    #endregion

    /// <summary>
    /// Assumes the controller is a TG_Building. The hits fire hitDelay apart; a building has no
    /// attack animation, so its animation time passes after the last shot before the attack counts
    /// as completed.
    /// </summary>
    public override Sequence PlayAttackSequence(TG_StateController stateController, TG_IDamageable target)
    {
        TG_Building buildingController = (TG_Building)stateController;

        int hitsPerAttack = buildingController.GetHitsPerAttack();
        float hitDelay = buildingController.GetHitDelay();

        Sequence attackSequence = DOTween.Sequence().SetId(buildingController.GetObjectName() + " attackSequence - building");
        for (int hits = 0; hits < hitsPerAttack; hits++)
        {
            attackSequence.AppendCallback(() => CreateProjectile(buildingController, target));

            if (hits != hitsPerAttack - 1)
            {
                attackSequence.AppendInterval(hitDelay);
            }
        }
        attackSequence.AppendInterval(buildingController.GetAttackAnimTime());

        attackSequence.OnComplete(() =>
        {
            buildingController.OnAttackCompleted(target);
        }).SetAutoKill(true);

        attackSequence.Play();
        return attackSequence;
    }

    public void CreateProjectile(TG_Building buildingController, TG_IDamageable target)
    {
        // A building destroyed between two shots stops firing.
        if (buildingController.IsDisabled())
        {
            return;
        }

        // Damage and critical status are rolled per shot, as for ranged units.
        bool isCriticalAttack;
        int damage = buildingController.GetDamage(out isCriticalAttack);
        GameObject projectileSpawn = MyTools_GenericSingleton<TG_ProjectileManager>.Instance.GetPooledProjectile(ProjectilePrefab);

        TG_Projectile projectile = projectileSpawn.GetComponent<TG_Projectile>();
        projectile.transform.position = buildingController.GetProjectileSpawnPosition();
        // Targets are chosen by the building's side at the moment of firing.
        TG_Allegiance allegiance = buildingController.CurrentAllegiance;
        projectile.Init(buildingController, target, damage, isCriticalAttack, m_ProjectileSpeed, m_IsHoming, m_IgnoreOtherThanTarget,
            buildingController.GetOnHitAttackEffects(), buildingController.GetOnTargetKilledAttackEffects(), buildingController.GetAttackEffectRanges(),
            ProjectileMotion, GetTargetUnitRuntimeSet(allegiance), GetTargetBuildingRuntimeSet(allegiance), allegiance);
    }
}
