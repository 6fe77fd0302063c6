using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

/// <summary>
/// Generic projectile object
/// </summary>
public class TG_Projectile : MonoBehaviour
{
    #region Defined Variables
    [Header("Physics Properties")]
    [SerializeField]
    private SphereCollider m_MyCollider;
    [SerializeField]
    private Rigidbody m_MyRigidbody;

    [Header("Audio")]
    [SerializeField]
    private AudioClip m_OnShootSfx;
    [SerializeField]
    private AudioClip m_OnHitSfx;

    [Header("Projectile Settings")]
    [SerializeField]
    private bool m_StayOnGround;   
    [SerializeField]
    private float m_StayOnGroundTime = 2f;
    private bool m_IsOnGround;

    [Header("Debug")]
    [SerializeField]
    private bool m_DebugMode;

    [Header("Runtime Sets")]
    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_SO_UnitRuntimeSets> m_TargetUnitRuntimeSets;
    public List<TG_SO_UnitRuntimeSets> TargetUnitRuntimeSets { 
        get => m_TargetUnitRuntimeSets;
        private set => m_TargetUnitRuntimeSets = value; 
    }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_SO_BuildingRuntimeSets> m_TargetBuildingRuntimeSets;
    public List<TG_SO_BuildingRuntimeSets> TargetBuildingRuntimeSets { get => m_TargetBuildingRuntimeSets; }


    [Header("Others")]
    [EnableIf("m_DebugMode")]
    [SerializeField]
    private TG_IAttacker m_Attacker;
    public TG_IAttacker Attacker { get => m_Attacker; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private TG_ITargetable m_Target;
    public TG_ITargetable Target { get => m_Target; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private float m_Speed;
    public float Speed { get => m_Speed; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private int m_Damage;
    public int Damage { get => m_Damage; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private bool m_IsCritical;
    public bool IsCritical { get => m_IsCritical; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private bool m_IsHoming;
    public bool IsHoming { get => m_IsHoming; }


    /// <summary>
    /// If true, this projectile will ignore all targetable besides the assigned target.
    /// Especially useful for projectiles that doesn't have motion to make sure it can ignore 
    /// enemies on its radius.
    /// </summary>
    [EnableIf("m_DebugMode")]
    [SerializeField]
    private bool m_IgnoreOtherThanTarget;
    public bool IgnoreOtherThanTarget { 
        get => m_IgnoreOtherThanTarget;
        private set => m_IgnoreOtherThanTarget = value;
    }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private TG_AttackAttributes m_AttackAttributes;
    public TG_AttackAttributes AttackAttributes { get => m_AttackAttributes; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_SO_AttackEffect> m_OnHitAttackEffects;
    public List<TG_SO_AttackEffect> OnHitAttackEffects { get => m_OnHitAttackEffects; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_SO_AttackEffect> m_OnTargetKilledAttackEffects;
    public List<TG_SO_AttackEffect> OnKillAttackEffects { get => m_OnTargetKilledAttackEffects; }


    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_SO_AttackEffectRange> m_AttackEffectRanges;
    public List<TG_SO_AttackEffectRange> AttackEffectRanges { get => m_AttackEffectRanges; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private TG_SO_AttackMotion m_ProjectileMotion;
    public TG_SO_AttackMotion ProjectileMotion { get => m_ProjectileMotion; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private TG_Allegiance m_SpawnerAllegiance;
    public TG_Allegiance SpawnerAllegiance { get => m_SpawnerAllegiance; }

    public SphereCollider MyCollider { get => m_MyCollider; }
    public Rigidbody MyRigidbody { get => m_MyRigidbody; }


    [Header("Motion Temp Variables")]
    [EnableIf("m_DebugMode")]
    [SerializeField]
    private Vector3 m_OriginalPosition;
    public Vector3 OriginalPosition { get => m_OriginalPosition; set => m_OriginalPosition = value; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private Vector3 m_TargetPosition;
    public Vector3 TargetPosition { get => m_TargetPosition; set => m_TargetPosition = value; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private float m_DistanceToTarget;
    public float DistanceToTarget { get => m_DistanceToTarget; set => m_DistanceToTarget = value; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private Vector3 m_RealVectorWithoutArc;
    public Vector3 RealVectorWithoutArc { get => m_RealVectorWithoutArc; set => m_RealVectorWithoutArc = value; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private float m_ArcHeight;
    public float ArcHeight { get => m_ArcHeight; set => m_ArcHeight = value; }

    
    [Header("System Temp Variables")]
    [EnableIf("m_DebugMode")]
    [SerializeField]
    private bool m_IsInitialized;
    public bool IsInitialized { get => m_IsInitialized; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private bool m_IsTargetReached;
    public bool IsTargetReached { get => m_IsTargetReached; set => m_IsTargetReached = value; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_ITargetable> m_AttackTargets = new List<TG_ITargetable>();
    public List<TG_ITargetable> AttackTargets { get => m_AttackTargets; }

    [EnableIf("m_DebugMode")]
    [SerializeField]
    private List<TG_ITargetable> m_TargetHistory = new List<TG_ITargetable>();
    public List<TG_ITargetable> TargetHistory { get => m_TargetHistory; }
    #endregion


    #region Behaviour
    /// <summary>
    /// Initialization everytime a RunTimeSet Mono is spawned, execute this on the right order for pooling
    /// </summary>
    /// <param name="attacker"> The units that spawned this projectile</param>    
    /// <param name="target"> The current projectile target values</param>
    public void Init
        (TG_IAttacker attacker,        
        TG_ITargetable target, 
        int damage, bool isCritical, 
        float speed, bool isHoming, bool ignoreOtherThanTarget,
        List<TG_SO_AttackEffect> onHitAttackEffects, 
        List<TG_SO_AttackEffect> onTargetKilledAttackEffects,
        List<TG_SO_AttackEffectRange> attackEffectRanges,
        TG_SO_AttackMotion projectileMotion,
        List<TG_SO_UnitRuntimeSets> targetUnitRuntimeSets,
        List<TG_SO_BuildingRuntimeSets> targetBuildingRuntimeSets, 
        TG_Allegiance spawnerAllegiance)
    {
        // Init overwrites every setting, so a pooled projectile carries nothing from its previous
        // flight except what ResetVariables already cleared.
        m_Attacker = attacker;
        m_Target = target;
        m_Damage = damage;
        m_IsCritical = isCritical;
        m_Speed = speed;
        m_IsHoming = isHoming;
        IgnoreOtherThanTarget = ignoreOtherThanTarget;
        m_OnHitAttackEffects = onHitAttackEffects;
        m_OnTargetKilledAttackEffects = onTargetKilledAttackEffects;
        m_AttackEffectRanges = attackEffectRanges;
        m_ProjectileMotion = projectileMotion;
        TargetUnitRuntimeSets = targetUnitRuntimeSets;
        m_TargetBuildingRuntimeSets = targetBuildingRuntimeSets;
        m_SpawnerAllegiance = spawnerAllegiance;

        // Cleared before motion starts, otherwise a projectile that last landed and stayed on the
        // ground would skip all hit checks in Update.
        m_IsOnGround = false;

        // Motion starts before the collider and rigidbody are switched back on, so the start
        // position and arc are set before physics can report a ground collision.
        m_ProjectileMotion.StartMotion(this);
        EnableProjectile();
        
        // Set last, because Update does nothing until this is true, so no hit check runs on
        // half-assigned fields.
        m_IsInitialized = true;

        //Sfx
        TG_AudioManager.Instance.PlaySfx(m_OnShootSfx, true);
    }

    public void AssignTargetHistory(List<TG_ITargetable> targetHistory)
    {
        // Stores the caller's list itself, not a copy, and ResetVariables clears it, which also
        // empties that list for the caller.
        m_TargetHistory = targetHistory;
    }

    public void ResetVariables()
    {
        // Does not reset the effect lists, target or damage; the next Init must assign them all.
        m_IsInitialized = false;
        m_IsTargetReached = false;
        m_OriginalPosition = Vector3.zero;
        m_TargetPosition = Vector3.zero;
        m_DistanceToTarget = 0f;
        m_RealVectorWithoutArc = Vector3.zero;
        m_ArcHeight = 0;
        m_AttackTargets.Clear();
        m_TargetHistory.Clear();
    }

    void Update()
    {
        if (m_IsInitialized)
        {
            if (!m_IsOnGround)
            {
                // A motion that snaps onto the target resolves at once as a ground hit;
                // DisableProjectile then clears m_IsInitialized, and the checks below are skipped
                // for this frame.
                if(m_IsTargetReached) //if target already reached the exact location, resolve now
                {
                    ResolveHit(true);
                    return;
                }

                // Only one of the two checks runs, so with this flag set, units and buildings in
                // range other than m_Target are never hit by contact.
                if (m_IgnoreOtherThanTarget)
                {
                    CheckTargetCollisionToTargetOnly();
                }
                else
                {
                CheckTargetCollisionToRuntimeSets();
                }

                // Motion stops once the target position is reached, leaving the hit to be resolved
                // on the next frame.
                if (!m_IsTargetReached)
                {
                    m_ProjectileMotion.UpdateMotion(this);
                }
            }           
        }
    }

    
    /// <summary>
    /// Only detects collision with the targetable assigned.
    /// </summary>
    private void CheckTargetCollisionToTargetOnly()
    {
        if (m_Target != null)
        {
            float distance = Vector3.Distance(GetPosition(), m_Target.GetPosition());
            float totalRadius = 0f;
            // This is an exact type match, so a subclass of TG_Unit or TG_Building gets a radius
            // of 0 and only hits when the centres touch.
            if (m_Target.GetType() == typeof(TG_Unit))
            {
                totalRadius = m_MyCollider.radius + ((TG_Unit)m_Target).HitboxRadius;
            }
            else if (m_Target.GetType() == typeof(TG_Building))
            {
                TG_Building targetBuilding = (TG_Building)m_Target;
                // A building's radius is the distance from its centre to the bounds point nearest
                // the projectile, so the box shape affects how close counts as a hit.
                Vector3 closestPoint = targetBuilding.BuildingCollider.ClosestPointOnBounds(GetPosition());
                totalRadius = m_MyCollider.radius + Vector3.Distance(closestPoint, targetBuilding.GetPosition());
            }

            // A hit happens when the centre distance is no more than the combined radii; for
            // example, 1.2 apart with radii 0.5 + 0.8 gives -0.1, which is a hit.
            if(distance - totalRadius <= 0f)
            {
                OnHit((TG_IDamageable)m_Target);
            }
        }
    }

    /// <summary>
    /// <para>Detects all collision units currently spawned by the game.</para>
    /// <para>Currently uses closest units first strategy to make sure the furthest units
    /// is not hitted accidentally.</para>
    /// </summary>
    private void CheckTargetCollisionToRuntimeSets() 
    {
        //Early check for units
        TG_Unit targetedUnit = null;
        // This one value is shared by units and buildings; buildings are only checked when no
        // unit was chosen.
        float closestDistanceOverall = float.MaxValue;      
        foreach (var target in TargetUnitRuntimeSets)
        {
            TG_Unit foundUnit = target.GetNearestCollidedUnitByRadius(GetPosition(), m_MyCollider.radius);
            if (foundUnit != null)
            {
                float unitDistance = Vector3.Distance(GetPosition(), foundUnit.GetPosition());
                float totalRadius = m_MyCollider.radius + foundUnit.HitboxRadius;
                // This converts centre distance to gap between surfaces, so a large unit farther
                // away can win over a small one nearby.
                unitDistance -= totalRadius;
                if (unitDistance < closestDistanceOverall)
                {   
                    closestDistanceOverall = unitDistance;
                    targetedUnit = foundUnit;
                }
            }   
        }
        if (targetedUnit != null)
        {
            // The unit hit resolves before the building loop, and the building loop is then
            // skipped so OnHit runs once per frame.
            OnHit(targetedUnit);
            return;
        }

        //Check for buildings
        TG_Building targetedBuilding = null;
        foreach (var target in TargetBuildingRuntimeSets)
        {
            TG_Building foundBuilding = target.GetNearestCollidedBuildingByRadius(GetPosition(), m_MyCollider.radius);
            if (foundBuilding != null)
            {
                float buildingDistance = Vector3.Distance(GetPosition(), foundBuilding.GetPosition());
                Vector3 closestPoint = foundBuilding.BuildingCollider.ClosestPointOnBounds(GetPosition());
                float totalRadius = m_MyCollider.radius + Vector3.Distance(closestPoint, foundBuilding.GetPosition());
                buildingDistance -= totalRadius;
                if (buildingDistance < closestDistanceOverall)
                {
                    closestDistanceOverall = buildingDistance;
                    targetedBuilding = foundBuilding;
                }
            }
        }
        if (targetedBuilding != null)
        {
            OnHit(targetedBuilding);
        }

    }

    /// <summary>
    /// Collided with ground, resolve hit with null referenced 
    /// </summary>
    /// <param name="other"></param>
    void OnCollisionEnter(Collision other)
    {
         //Hit the ground, disable this projectile
         ResolveHit(true);
    }

    /// <summary>
    /// Hit something that supports IDamageable
    /// </summary>
    /// <param name="hit"></param>
    private void OnHit(TG_IDamageable hit)
    {
        ResolveHit(false, hit);

        //Sfx
        TG_AudioManager.Instance.PlaySfx(m_OnHitSfx, true);
    }


    /// <summary>
    /// Resolve hit mechanims to handle the main objective of this projectile
    /// </summary>
    /// <param name="onGround"> True if this projectile hit the terrain</param>
    /// <param name="hit"> The Damagable unit being hit by this projectile</param>
    public void ResolveHit(bool onGround, TG_IDamageable hit = null)
    {
        //Add attack targets
        foreach (TG_SO_AttackEffectRange range in m_AttackEffectRanges)
        {
            // Range effects gather the actual targets; with no ranges, AttackTargets stays empty
            // and the hit deals no damage, even to the target touched.
            AttackTargets.AddRange(range.GetTargetsOnRange_OnHit(GetPosition(),
                                                    TargetUnitRuntimeSets,
                                                    TargetBuildingRuntimeSets, hit));
        }

        //Execute Attack Effects & Attack Target
        foreach (TG_IDamageable damageableTarget in AttackTargets)
        {
            //On Hit Effects
            foreach (TG_SO_AttackEffect onHitEffect in m_OnHitAttackEffects)
            {
                // On-hit effects run before damage, so they see the target's health as it was
                // before this hit.
                onHitEffect.ExecuteAttackEffect(m_Attacker, damageableTarget, this);
            }

            //Damage to the target
            damageableTarget.TakeDamage(m_Damage, m_SpawnerAllegiance, m_IsCritical, false);

            //Execute on kill effects if target is unit and unit died
            if (damageableTarget.GetType() == typeof(TG_Unit))
            {
                // A kill is any health at or below zero after this damage, so a unit that was
                // already dead triggers on-kill effects again.
                if (((TG_Unit)damageableTarget).GetCurrentHealth() <= 0)
                {
                    foreach (TG_SO_AttackEffect onKillEffect in m_OnTargetKilledAttackEffects)
                    {
                        onKillEffect.ExecuteAttackEffect(m_Attacker, damageableTarget, this);
                    }
                }
            }
        }

        // Disabling comes last because for non-ground hits it calls ResetVariables, which clears
        // AttackTargets while the loop above is still using it.
        DisableProjectile(onGround);
    }



    /// <summary>
    /// Get the current position of this projectile
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPosition()
    {
        return this.transform.position;
    }

    /// <summary>
    /// Enable this projectile
    /// </summary>
    public void EnableProjectile()
    {   
        m_MyCollider.enabled = true;
        // The rigidbody is made non-kinematic only while in flight, so OnCollisionEnter can report
        // hitting the ground.
        m_MyRigidbody.isKinematic = false;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Get this projectile to off, make sure to call ResetVariables on Start after getting nulled,
    /// as this will be getting pooled by the game framework       
    /// </summary>
    public void DisableProjectile(bool hitGround)
    {      
        m_MyCollider.enabled = false;
        // Turning off the collider and making the body kinematic stops any more collision
        // callbacks while the projectile waits on the ground or sits in the pool.
        m_MyRigidbody.isKinematic = true;

        if (hitGround)
        {
            // This keeps Update from moving or checking hits while the projectile lies on the
            // ground.
            m_IsOnGround = true;

            if (m_StayOnGround)
            {
                StartCoroutine(DoHideProjectile());                
            }
            else
            {
                gameObject.SetActive(false);
                ResetVariables();
            }
        }
        else
        {
            gameObject.SetActive(false);
            ResetVariables();
        }
    }

    IEnumerator DoHideProjectile()
    {
        yield return new WaitForSeconds(m_StayOnGroundTime);

        // Checks whether the object was destroyed during the wait before it is touched.
        if (gameObject)
        {
            gameObject.SetActive(false);
            ResetVariables(); 
        }
    }
    #endregion
}
