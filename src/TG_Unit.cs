/*
 * Runs one battle unit in Unity. Init configures the unit from its unit data, and the unit then
 * derives each combat and movement stat from that data, adjusted by its own and global stat
 * modifiers and clamped to a range. It also drives A* pathing, sprite facing, buffs, abilities and
 * a timed attack cycle, and changes state through the inherited state controller while keeping a
 * bounded history. Each frame, Update ticks the attack cooldown, buffs and abilities, FixedUpdate
 * pushes move speed to AIPath, and LateUpdate moves the world UI. Attacks wait through rest,
 * cooldown and cast timers, then play a DOTween sequence taken from the attack data, and
 * OnAttackCompleted rearms those timers. Damage passes through armor into health, and reaching
 * zero ends buffs, detaches the UI and removes the unit from the runtime set.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Sirenix.OdinInspector;
using Pathfinding;

public class TG_Unit : TG_StateController, TG_IDamageable, TG_ITargetable, TG_IHaveWorldObjectUI, TG_IAttacker, TG_IHaveAbilities
{
    /// <summary>
    /// Awake compares the object's tag with these two tags to pick the allegiance; a unit with
    /// neither tag keeps the enum's default value.
    /// </summary>
    public const string PLAYER_TAG = "PlayerUnit";
    public const string ENEMY_TAG = "EnemyUnit";
    /// <summary>
    /// Distance in world units that IsToFarFromLeader must strictly exceed before it reports true.
    /// </summary>
    public const float MAX_DIST_WITH_LEADER = 15f;
    #region Shared Component
    /// <summary>
    /// The unit adds itself to this set in OnEnable and removes itself in OnDisable and in Dead.
    /// </summary>
    [SerializeField] TG_SO_UnitRuntimeSets m_UnitRuntimeSets = null;
    [SerializeField] TG_SO_BattleResources m_BattleResourcesPlayer = null;
    #endregion

    #region Components
    [Header("Identifier")]
    TG_Allegiance m_Allegiance;
    public TG_Allegiance Allegiance => m_Allegiance;

    #region Pathfinding
    [Header("Components")]

    [SerializeField] Seeker m_Seeker = null;
    public Pathfinding.AIPath AIPath => m_AIPath;
    [SerializeField] Pathfinding.AIPath m_AIPath = null;
    [SerializeField] AIDestinationSetter m_AIDestinationSetter = null;
    Transform m_MyTransform;
    public Transform MyTransform => m_MyTransform;

    Rigidbody m_MyRig;
    public Collider MyCollider { get => m_MyCollider; set => m_MyCollider = value; }
    [SerializeField] Collider m_MyCollider = null;
    public Rigidbody MyRig { get => m_MyRig; set => m_MyRig = value; }
    #endregion

    #region Renderer
    [Header("Renderer")]
    private TG_ObjectPooler m_ParticleHitEffectPooler = new TG_ObjectPooler();
    private TG_ObjectPooler m_ParticleCriticalHitEffectPooler = new TG_ObjectPooler();

    [SerializeField] Animator m_MyAnimator = null;
    public Animator MyAnimator => m_MyAnimator;
    [SerializeField] SpriteRenderer m_HeadRenderer = null;
    public SpriteRenderer HeadRenderer => m_HeadRenderer;
    /// <summary>
    /// Start records the prefab's sorting orders so UpdateSpriteFacingByDirection can swap head and
    /// body order when the unit faces away and restore them when it faces front.
    /// </summary>
    int m_HeadSortingOrder;
    [SerializeField] SpriteRenderer m_BodyRenderer = null;
    public SpriteRenderer BodyRenderer => m_BodyRenderer;
    int m_BodySortingOrder;
    [SerializeField] SpriteRenderer m_ArmLRenderer = null;
    public SpriteRenderer ArmLRenderer => m_ArmLRenderer;
    int m_ArmLSortingOrder;
    [SerializeField] SpriteRenderer m_ArmRRenderer = null;
    public SpriteRenderer ArmRRenderer => m_ArmRRenderer;
    int m_ArmRSortingOrder;
    [SerializeField] Transform m_RendererContainerTransform = null;
    public Transform RendererContainerTransform => m_RendererContainerTransform;
    #endregion

    #region Team & Squad
    [Header("Squad Variables")]
    TG_Unit m_Leader;
    #endregion

    #region Status
    [Header("Unit Flags")]
    [SerializeField,ReadOnly] bool m_Targetable = true;
    public bool Targetable { get => m_Targetable; set => m_Targetable = value; }
    bool m_IsDead = false;
    bool m_IsAttackSequenceCalled = false;
    /// <summary>
    /// A unit with no leader assigned counts as a leader itself.
    /// </summary>
    public bool IsLeader => m_Leader == null;
    public bool IsDead { get => m_IsDead; set => m_IsDead = value; }
    [Header("Stats")]
    TG_SO_UnitData m_UnitData;
    public TG_SO_UnitData UnitData { get => m_UnitData; private set => m_UnitData = value; }
    /// <summary>
    /// These are the unit's own modifiers; GetModifiedStats combines them with the global lists
    /// held on m_GlobalStatsMod.
    /// </summary>
    [ShowInInspector,ReadOnly] List<TG_Stat> m_IncreaseStatsMods = new List<TG_Stat>();
    [ShowInInspector,ReadOnly] List<TG_Stat> m_MultiplyStatsMods = new List<TG_Stat>();
    /// <summary>
    /// Cast and rest timers count down only through the elapsedTime passed to Attack, while the
    /// cooldown counts down in Update. The attack count decides when a rest begins.
    /// </summary>
    float m_CastTimeCounter;
    float m_AttackCooldownCounter;
    int m_AttackCountBeforeRestCounter;
    float m_RestTimeCounter;

    [Header("Temp Stats")]
    [ShowInInspector, ReadOnly] int m_CurrentHealth;

    [Header("Buff")]
    [ShowInInspector, ReadOnly] List<TG_BuffController> m_BuffControllerList = new List<TG_BuffController>();

    [Header("Ability")]
    [ShowInInspector, ReadOnly] List<TG_AbilityController> m_AbilityControllerList = new List<TG_AbilityController>();

    [Header("Stats Modifiers")]
    [SerializeField] TG_SO_GlobalStatsMod m_GlobalStatsMod = null;
    #endregion

    #region Marker
    [Header("Target Unit & Building")]

    TG_ITargetable m_LastTarget;
    TG_ITargetable m_CurrentTarget;

    TG_Building m_TempTargetedBuilding;
    public TG_Building TempTargetedBuilding { get => m_TempTargetedBuilding; set => m_TempTargetedBuilding = value; }
    TG_Unit m_TempTargetedUnit;
    public TG_Unit TempTargetedUnit { get => m_TempTargetedUnit; set => m_TempTargetedUnit = value; }
    #endregion

    #region Waypoint
    [Header("Waypoint")]
    TG_Waypoint m_NextWaypoint;
    public TG_Waypoint NextWaypoint { get => m_NextWaypoint; set => m_NextWaypoint = value; }
    TG_Signpost m_NextSignpost;
    public TG_Signpost NextSignpost { get => m_NextSignpost; set => m_NextSignpost = value; }
    TG_Signpost m_LastSignpost;
    public TG_Signpost LastSignpost { get => m_LastSignpost; set => m_LastSignpost = value; }
    public TG_WaypointGroup CurrentWaypointGroup { get => m_CurrentWaypointGroup; set => m_CurrentWaypointGroup = value; }
    TG_WaypointGroup m_CurrentWaypointGroup;
    public int CurrentWaypointGroupIndex { get => m_CurrentWaypointGroupIndex; set => m_CurrentWaypointGroupIndex = value; }
    int m_CurrentWaypointGroupIndex;
    #endregion

    #region Shifting State
    /// <summary>
    /// The history can reach m_MaxHistory + 1 entries, because ChangeToState checks the trim before
    /// it adds; with 10, the list settles at 11.
    /// </summary>
    [SerializeField] int m_MaxHistory = 10;
    List<TG_SO_State> m_StateHistory = new List<TG_SO_State>();
    #endregion

    #region Ability
    /// <summary>
    /// Holds off UpdateAbilities while InitiateAbilities is filling the controller list.
    /// </summary>
    bool m_AbilitiesInitiated = false;
    #endregion

    #region Dead
    [Header("Dead")]
    float m_DecayingTimeCounter = 0f;
    public float DecayingTimeCounter { get => m_DecayingTimeCounter; set => m_DecayingTimeCounter = value; }
    #endregion

    #endregion

    #region World UI
    [Header("UI")]
    TG_UnitUI m_UnitUI;
    #endregion

    #region Others
    [Header("Others")]
    [SerializeField] TG_SO_GameParameters m_GameParameters;
    Camera m_CameraMain;
    #endregion

    #region Debug
    [Header("Debug")]
    [SerializeField] bool m_ActivateDebug = false;
    public bool ActivateDebug => m_ActivateDebug;
    #endregion

    /// <summary>
    /// InitSpawnerCollisions stores the spawner colliders so that OnTriggerExit can tell when the
    /// unit leaves the spawner and can restore collision with the building.
    /// </summary>
    Collider spawnerBuildingRealCollider;
    Collider spawnerTriggerCollider;
    /// <summary>
    /// Updated only after the unit has moved more than one unit of distance, so this can trail the
    /// real position by up to that much.
    /// </summary>
    Vector3 m_LastPosition;
    public Vector3 LastPosition => m_LastPosition;
    Sequence m_CurrentAttackSequence;
    public Sequence CurrentAttackSequence => m_CurrentAttackSequence;
    [SerializeField] float m_HitboxRadius = 0.8f;
    public float HitboxRadius { get => m_HitboxRadius; set => m_HitboxRadius = value; }
    public float TimePassedAfterAttacking => m_TimePassedAfterAttacking;
    /// <summary>
    /// Grows by frame time in Update and is set back to zero in OnAttackCompleted.
    /// </summary>
    [ShowInInspector,ReadOnly] float m_TimePassedAfterAttacking;


    #region Init
    /// <summary>
    /// unitData must not be null. Stat modifiers are copied first, because every stat getter called
    /// later, including the one that sets health at the end, reads them.
    /// </summary>
    public void Init(TG_SO_UnitData unitData, List<TG_Stat> increaseStatsMod = null, List<TG_Stat> multiplyStatsMod = null)
    {
        this.gameObject.name = this.name;

        UnitData = unitData;

        #region Init Changeable Stats Mod
        // New lists receive copies of the given entries, so later changes to the caller's lists do
        // not reach this unit.
        m_IncreaseStatsMods = new List<TG_Stat>();
        if (increaseStatsMod != null)
        {
            m_IncreaseStatsMods.AddRange(increaseStatsMod);
        }
        m_MultiplyStatsMods = new List<TG_Stat>();
        if (multiplyStatsMod != null)
        {
            m_MultiplyStatsMods.AddRange(multiplyStatsMod);
        }
        #endregion

        #region Init Sprite
        // A body part is shown only when the data supplies a sprite for it; otherwise its
        // renderer's game object is hidden.
        if (unitData.HeadSprite)
        {
            m_HeadRenderer.sprite = unitData.HeadSprite;
            m_HeadRenderer.gameObject.SetActive(true);
        }
        else
        {
            m_HeadRenderer.gameObject.SetActive(false);
        }
        if (unitData.BodySprite)
        {
            m_BodyRenderer.sprite = unitData.BodySprite;
            m_BodyRenderer.gameObject.SetActive(true);
        }
        else
        {
            m_BodyRenderer.gameObject.SetActive(false);
        }
        if (unitData.ArmLSprite)
        {
            m_ArmLRenderer.sprite = unitData.ArmLSprite;
            m_ArmLRenderer.gameObject.SetActive(true);
        }
        else
        {
            m_ArmLRenderer.gameObject.SetActive(false);
        }
        if (unitData.ArmRSprite)
        {
            m_ArmRRenderer.sprite = unitData.ArmRSprite;
            m_ArmRRenderer.gameObject.SetActive(true);
        }
        else
        {
            m_ArmRRenderer.gameObject.SetActive(false);
        }
        #endregion

        #region Init Animations
        m_MyAnimator.runtimeAnimatorController = unitData.AnimController;
        #endregion

        #region Init Ability
        InitiateAbilities(this.UnitData.Abilities);
        #endregion

        #region Init Unit Behavior
        // The behavior state is entered before the game object is activated.
        ChangeToState(unitData.UnitBehavior);
        #endregion

        gameObject.SetActive(true);

        // Set last so the max includes the modifiers copied above, which means a freshly
        // initialised unit starts at full health.
        m_CurrentHealth = GetMaxHealth();
    }
    #endregion

    #region Unit Stats
    /// <summary>
    /// Rounds the data's health points after modifiers and clamps them to 0..9999; returns 0 when
    /// no unit data is set.
    /// </summary>
    public int GetMaxHealth()
    {
        if (UnitData)
        {
            int originValue = UnitData.UnitStats.HealthPoint;

            originValue = Mathf.RoundToInt(GetModifiedStats(originValue, TG_StatsType.MAX_HEALTH));

            originValue = Mathf.Clamp(originValue, 0, 9999);

            return originValue;
        }

        return 0;
    }
    public int GetCurrentHealth()
    {
        return m_CurrentHealth;
    }
    /// <summary>
    /// Follows the same pattern as the other stat getters: base value from the data, passed through
    /// GetModifiedStats, then clamped. Armor here may be negative, down to -100.
    /// </summary>
    public float GetArmor()
    {
        if (UnitData)
        {
            float originValue = UnitData.UnitStats.Armor;

            originValue = GetModifiedStats(originValue, TG_StatsType.ARMOR);

            originValue = Mathf.Clamp(originValue, -100, 100);

            return originValue;
        }
        return 0;
    }
    /// <summary>
    /// Clamped to 1..20 once unit data exists.
    /// </summary>
    public float GetViewDistance()
    {
        if (UnitData)
        {
            float originValue = UnitData.UnitStats.ViewDistance;

            originValue = GetModifiedStats(originValue, TG_StatsType.VIEW_DISTANCE);

            originValue = Mathf.Clamp(originValue, 1, 20);

            return originValue;
        }
        return 0;
    }
    /// <summary>
    /// Clamped to 0..10. FixedUpdate and MoveToTarget both push this value into AIPath.maxSpeed.
    /// </summary>
    public float GetMoveSpeed()
    {
        if (UnitData)
        {
            float originValue = UnitData.UnitStats.MoveSpeed;

            originValue = GetModifiedStats(originValue, TG_StatsType.MOVE_SPEED);

            originValue = Mathf.Clamp(originValue, 0, 10);

            return originValue;
        }

        return 0;
    }
    public TG_SO_AttackAnim GetAttackAnim()
    {
        if (UnitData)
        {
            return UnitData.AttackAnim;
        }

        Debug.Log("unit data for unit attack anim not found");
        return null;
    }
    /// <summary>
    /// For MAX_HEALTH, heals by the gap between the modified max and the data's base health. For
    /// example, base 100 with modifiers raising the max to 130 heals 30, and RestoreHealth caps the
    /// result at 130.
    /// </summary>
    public void SaveIncreaseStatMod(float value,TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_IncreaseStatsMods, value, statsType);

        if (statsType == TG_StatsType.MAX_HEALTH)
        {
            int maxHealthDiff = GetMaxHealth() - UnitData.UnitStats.HealthPoint;
            RestoreHealth(maxHealthDiff);
        }
    }
    public void SaveMultiplyStatMod(float value,TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_MultiplyStatsMods, value, statsType);
        if (statsType == TG_StatsType.MAX_HEALTH)
        {
            int maxHealthDiff = GetMaxHealth() - UnitData.UnitStats.HealthPoint;
            RestoreHealth(maxHealthDiff);
        }
    }
    /// <summary>
    /// Builds two lists of modifier lists, this unit's list first and the global list only when
    /// m_GlobalStatsMod is assigned, and lets TG_Stat.GetModifiedStats apply both to the base value
    /// for the given stat type.
    /// </summary>
    float GetModifiedStats(float statsValue, TG_StatsType statsType)
    {
        List<List<TG_Stat>> increaseStatsCompList = new List<List<TG_Stat>>();
        increaseStatsCompList.Add(m_IncreaseStatsMods);
        if (m_GlobalStatsMod)
        {
            increaseStatsCompList.Add(m_GlobalStatsMod.Unit_IncreaseStatsMods);
        }

        List<List<TG_Stat>> multiplyStatsCompList = new List<List<TG_Stat>>();
        multiplyStatsCompList.Add(m_MultiplyStatsMods);
        if (m_GlobalStatsMod)
        {
            multiplyStatsCompList.Add(m_GlobalStatsMod.Unit_MultiplyStatsMods);
        }

        return TG_Stat.GetModifiedStats(increaseStatsCompList, multiplyStatsCompList, statsValue, statsType);
    }
    #endregion
    /// <summary>
    /// Caches the main camera, transform and rigidbody before the update methods use them, sets
    /// allegiance from the tag, and fills the hit-effect pools.
    /// </summary>
    void Awake()
    {
        m_CameraMain = Camera.main;
        m_MyTransform = transform;
        MyRig = GetComponent<Rigidbody>();

        #region Init Team
        if (CompareTag(PLAYER_TAG))
        {
            this.m_Allegiance = TG_Allegiance.PLAYER;
        }
        else if (CompareTag(ENEMY_TAG))
        {
            this.m_Allegiance = TG_Allegiance.ENEMY;
        }
        #endregion

        m_ParticleHitEffectPooler.PoolObject(m_HitEffectPrefab, transform, 1);
        m_ParticleCriticalHitEffectPooler.PoolObject(m_CriticalHitEffectPrefab, transform, 1);
    }
    /// <summary>
    /// If Init has not run yet, GetCastTime returns 0, so the first cast timer starts already
    /// expired.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        m_CastTimeCounter = GetCastTime();

        m_HeadSortingOrder = m_HeadRenderer.sortingOrder;
        m_BodySortingOrder = m_BodyRenderer.sortingOrder;
        m_ArmLSortingOrder = m_ArmLRenderer.sortingOrder;
        m_ArmRSortingOrder = m_ArmRRenderer.sortingOrder;
    }
    /// <summary>
    /// Keeps the runtime set listing enabled units; if no set is assigned, this only logs a
    /// warning.
    /// </summary>
    void OnEnable()
    {
        if (m_UnitRuntimeSets)
        {
            m_UnitRuntimeSets.Add(this);
            return;
        }

        Debug.LogWarning("ASSIGN RUNTIME SETS YOU FOOL!");
    }
    void OnDisable()
    {
        if (m_UnitRuntimeSets)
        {
            m_UnitRuntimeSets.Remove(this);
        }
    }
    protected override void Update()
    {
        base.Update();

        // The cooldown ticks here by frame time whether or not Attack is being called, unlike the
        // cast and rest timers.
        if (m_AttackCooldownCounter > 0)
        {
            m_AttackCooldownCounter -= Time.deltaTime;
        }

        UpdateBuffs();

        UpdateAbilities();

        m_TimePassedAfterAttacking += Time.deltaTime;
    }
    void FixedUpdate()
    {
        // Reread every physics step so changes from buffs or modifiers reach the pathfinder
        // without a new movement order.
        AIPath.maxSpeed = GetMoveSpeed();
    }
    void OnTriggerExit(Collider other)
    {
        // Leaving the spawner's trigger undoes InitSpawnerCollisions: collision with the building
        // returns and the unit becomes targetable.
        if (other == spawnerTriggerCollider)
        {
            Physics.IgnoreCollision(spawnerBuildingRealCollider, MyCollider, false);
            Targetable = true;
        }
    }
    void LateUpdate()
    {
        if (m_UnitUI)
        {
            // Runs after this frame's movement, so the world UI sits at the unit's final position.
            m_UnitUI.UpdatePosition(m_MyTransform.position);
        }
        if (Vector3.Distance(m_LastPosition, m_MyTransform.position) > 1f)
        {
            m_LastPosition = m_MyTransform.position;
        }
    }

    #region State
    /// <summary>
    /// Ignores the base class's m_RemainInState value, so it never enters the history or replaces
    /// the current state. Otherwise the oldest history entry is trimmed, the old current state
    /// becomes m_LastState, and the new state's StartState runs.
    /// </summary>
    public override void ChangeToState(TG_SO_State newState)
    {
        if (newState != m_RemainInState)
        {
            if (m_StateHistory.Count > m_MaxHistory)
            {
                m_StateHistory.RemoveAt(0);
            }
            m_StateHistory.Add(newState);

            m_LastState = m_CurrentState;
            m_CurrentState = newState;
            m_CurrentState.StartState(this);
        }
    }
    #endregion

    #region Spawn
    /// <summary>
    /// A freshly spawned unit cannot be targeted and passes through its spawner building until
    /// OnTriggerExit sees it leave the spawner's trigger.
    /// </summary>
    public void InitSpawnerCollisions(Collider _spawnerBuildingRealCollider, Collider _spawnerTriggerCollider)
    {
        Targetable = false;
        Physics.IgnoreCollision(_spawnerBuildingRealCollider, MyCollider, true);

        this.spawnerBuildingRealCollider = _spawnerBuildingRealCollider;
        this.spawnerTriggerCollider = _spawnerTriggerCollider;
    }
    #endregion

    #region Renderer
    public void IgnoreCollisionsAndDisableRigidbody()
    {
        MyRig.isKinematic = true;
        MyRig.detectCollisions = false;
    }
    public void UpdateSpriteFacingByDirection(Vector3 unitDirection)
    {
        // Signed angle around world up from the direction toward the camera to the move direction.
        // For example, moving straight toward the camera gives 0, which is front view and
        // unmirrored. Negative angles keep x scale 1, positive angles mirror it, and beyond 90
        // either way shows the back.
        float degree = Vector3.SignedAngle(m_CameraMain.transform.position - m_MyTransform.position, unitDirection, Vector3.up);

        if (degree > -180 && degree <= -90)
        {
            m_RendererContainerTransform.localScale = new Vector3(1, 1, 1);

            // The back view applies only when both back sprites exist; otherwise only the
            // mirroring changes and the current sprites stay. Head and body exchange sorting
            // orders so the head draws at the body's layer when seen from behind.
            if (UnitData.HeadBackSprite != null && UnitData.BodyBackSprite != null)
            {
                m_HeadRenderer.sprite = UnitData.HeadBackSprite;
                m_HeadRenderer.sortingOrder = m_BodySortingOrder;
                m_BodyRenderer.sortingOrder = m_HeadSortingOrder;
                // With an animator controller, the animator picks body frames through
                // IsFacingFront; without one, the body sprite is swapped directly.
                if (this.m_MyAnimator.runtimeAnimatorController)
                {
                    m_MyAnimator.SetBool("IsFacingFront", false);
                }
                else
                {
                    m_BodyRenderer.sprite = UnitData.BodyBackSprite;
                }

            }
        }
        else if (degree > -90 && degree <= 0)
        {
            m_RendererContainerTransform.localScale = new Vector3(1, 1, 1);

            // Front view restores the front head sprite and the sorting orders captured in Start.
            m_HeadRenderer.sprite = UnitData.HeadSprite;
            m_HeadRenderer.sortingOrder = m_HeadSortingOrder;
            m_BodyRenderer.sortingOrder = m_BodySortingOrder;
            if (this.m_MyAnimator.runtimeAnimatorController)
            {
                m_MyAnimator.SetBool("IsFacingFront", true);
            }
            else
            {
                m_BodyRenderer.sprite = UnitData.BodySprite;
            }
        }
        else if (degree > 0 && degree <= 90)
        {
            // Same front view as above, mirrored on x.
            m_RendererContainerTransform.localScale = new Vector3(-1, 1, 1);

            m_HeadRenderer.sprite = UnitData.HeadSprite;
            m_HeadRenderer.sortingOrder = m_HeadSortingOrder;
            m_BodyRenderer.sortingOrder = m_BodySortingOrder;
            if (this.m_MyAnimator.runtimeAnimatorController)
            {
                m_MyAnimator.SetBool("IsFacingFront", true);
            }
            else
            {
                m_BodyRenderer.sprite = UnitData.BodySprite;
            }

        }
        else if (degree > 90 && degree <= 180)
        {
            m_RendererContainerTransform.localScale = new Vector3(-1, 1, 1);

            if (UnitData.HeadBackSprite != null && UnitData.BodyBackSprite != null)
            {
                m_HeadRenderer.sprite = UnitData.HeadBackSprite;
                m_HeadRenderer.sortingOrder = m_BodySortingOrder;
                m_BodyRenderer.sortingOrder = m_HeadSortingOrder;
                if (this.m_MyAnimator.runtimeAnimatorController)
                {
                    m_MyAnimator.SetBool("IsFacingFront", false);
                }
                else
                {
                    m_BodyRenderer.sprite = UnitData.BodyBackSprite;
                }

            }
        }
    }
    /// <summary>
    /// Starts one DOTween color tween on each of the four renderers, hidden ones included.
    /// </summary>
    public void ChangeSpritesColor(Color color, float duration)
    {
        m_HeadRenderer.DOColor(color, duration);
        m_BodyRenderer.DOColor(color, duration);
        m_ArmLRenderer.DOColor(color, duration);
        m_ArmRRenderer.DOColor(color, duration);
    }
    public void ChangeSpriteOpacity(float value, float duration)
    {
        // Fades all four renderers toward the given alpha over the duration, in the same way.
        m_HeadRenderer.DOFade(value, duration);
        m_BodyRenderer.DOFade(value, duration);
        m_ArmLRenderer.DOFade(value, duration);
        m_ArmRRenderer.DOFade(value, duration);
    }
    #endregion

    #region Buff
    public void AddBuff(TG_SO_BuffData buffData)
    {
        // Dead units take no new buffs and do not refresh existing ones.
        if (this.IsDead)
        {
            return;
        }

        if (buffData.IsStackable || !IsBuffExisted(buffData.BuffID))
        {
            // When the count reaches the cap from game parameters, the oldest buff at index 0 is
            // ended and dropped before the new one is added. For example, with a cap of 5 and 5
            // active buffs, the first ends and the new buff becomes the fifth.
            if (m_BuffControllerList.Count >= m_GameParameters.MAX_UNIT_BUFF_COUNT)
            {
                m_BuffControllerList[0].EndBuff(this);
                m_BuffControllerList.RemoveAt(0);
            }

            // Every new buff takes a pooled icon from the unit's world UI, so SetWorldUI must have
            // run before.
            TG_BuffIcon buffIcon = m_UnitUI.BuffUIManager.GetPooledBuffIcon();
            TG_BuffController buffController = new TG_BuffController(buffData, buffIcon);
            buffController.StartBuff(this);

            m_BuffControllerList.Add(buffController);
        }
        else
        {
            // A non-stackable buff that is already present only has its duration reset, and no
            // second controller is created.
            GetExistedBuffByID(buffData.BuffID).ResetBuffDuration();
        }
    }
    void UpdateBuffs()
    {
        if (m_BuffControllerList.Count > 0)
        {
            // Iterates backwards so removing an expired buff does not skip the next one. It stops
            // once the unit is dead, because Dead has already ended the buffs and cleared this
            // list.
            for (int i = m_BuffControllerList.Count - 1; i >= 0; i--)
            {
                TG_BuffController buffController = m_BuffControllerList[i];

                if (this.IsDead)
                {
                    break;
                }

                buffController.UpdateBuff(this);

                // A buff leaves the list once its duration counter reaches zero or below.
                if (buffController.DurationCounter <= 0)
                {
                    m_BuffControllerList.Remove(buffController);
                }
            }
        }
    }
    /// <summary>
    /// Linear search by buff ID; the first match wins.
    /// </summary>
    bool IsBuffExisted(string buffID)
    {
        for (int i = 0; i < m_BuffControllerList.Count; i++)
        {
            if (m_BuffControllerList[i].BuffData.BuffID == buffID)
                return true;
        }
        return false;
    }
    TG_BuffController GetExistedBuffByID(string buffID)
    {
        for (int i = 0; i < m_BuffControllerList.Count; i++)
        {
            if (m_BuffControllerList[i].BuffData.BuffID == buffID)
                return m_BuffControllerList[i];
        }
        return null;
    }
    #endregion

    #region Squad
    public void SetLeader(TG_Unit leader)
    {
        m_Leader = leader;
    }
    public TG_Unit GetLeader()
    {
        return m_Leader;
    }
    public bool HaveLeader()
    {
        // A leader that is dead counts the same as having no leader.
        if (m_Leader == null || m_Leader.IsDead)
            return false;
        return true;
    }
    public bool IsToFarFromLeader()
    {
        // Returns false when no leader is set, whether or not that leader is dead.
        bool isTrue = false;

        if (m_Leader != null)
        {
            isTrue = Vector3.Distance(GetPosition(), m_Leader.GetPosition()) > MAX_DIST_WITH_LEADER;
        }

        return isTrue;
    }
    #endregion

    #region Targeting
    public void ChangeCurrentTarget(TG_ITargetable target)
    {
        // The target being replaced is kept as the last target.
        this.m_LastTarget = this.m_CurrentTarget;
        this.m_CurrentTarget = (target);
    }
    public TG_ITargetable GetCurrentTarget()
    {
        return m_CurrentTarget;
    }
    public void ResetTempTargets()
    {
        // Clears the current target and both temporary targets, but keeps m_LastTarget.
        m_TempTargetedBuilding = null;
        m_TempTargetedUnit = null;
        m_CurrentTarget = null;
    }
    #endregion

    #region Pathfinding 
    /// <summary>
    /// Needs a current target, since its runtime type is read. The exact-type check means only a
    /// plain TG_Unit counts, not derived types. Following its own leader, the unit stops once
    /// close; any other target is approached to its exact position.
    /// </summary>
    public void MoveToTarget(Transform target)
    {
        AIPath.maxSpeed = GetMoveSpeed();

        if (GetCurrentTarget().GetType() == typeof(TG_Unit))
        {
            if ((TG_Unit)GetCurrentTarget() == GetLeader())
            {
                AIPath.whenCloseToDestination = CloseToDestinationMode.Stop;
            }
            else
            {
                AIPath.whenCloseToDestination = CloseToDestinationMode.ContinueToExactDestination;
            }
        }
        else
        {
            AIPath.whenCloseToDestination = CloseToDestinationMode.ContinueToExactDestination;
        }

        ContinueMovement();

        // The destination setter is written only when the target actually changes.
        if (m_AIDestinationSetter.target != target)
        {
            m_AIDestinationSetter.target = target;
        }
    }
    public void StopMovement()
    {
        // Turns off both moving and path searching; the IsMoving animator flag is set only when a
        // controller is assigned.
        AIPath.canMove = false;
        AIPath.canSearch = false;
        if (this.m_MyAnimator.runtimeAnimatorController)
        {
            this.m_MyAnimator.SetBool("IsMoving", false);
        }
    }
    public void ContinueMovement()
    {
        // Dead units cannot resume moving, even when MoveToTarget is called.
        if (this.IsDead)
        {
            return;
        }

        AIPath.canMove = true;
        AIPath.canSearch = true;
        if (this.m_MyAnimator.runtimeAnimatorController)
        {
            this.m_MyAnimator.SetBool("IsMoving", true);
        }
    }
    #endregion

    #region Dead
    /// <summary>
    /// Marks the unit dead, removes it from the runtime set, and resets and detaches the world UI
    /// so HaveWorldUI turns false.
    /// </summary>
    void Dead()
    {
        this.IsDead = true;
        m_UnitRuntimeSets.Remove(this);
        if (m_UnitUI)
        {
            m_UnitUI.ResetUI();
            m_UnitUI = null;
        }

        // Each buff is ended in reverse order before the list is cleared.
        for (int i = m_BuffControllerList.Count - 1; i >= 0; i--)
        {
            TG_BuffController buffController = m_BuffControllerList[i];
            buffController.EndBuff(this);
        }
        m_BuffControllerList.Clear();

        // Only drops the reference; no sequence is stopped here.
        m_CurrentAttackSequence = null;
    }
    public void DeadBehavior()
    {
        // What happens after death comes from the unit data's dead behavior, which receives this
        // unit.
        UnitData.DeadBehavior.Dead(this);
    }
    public void Decaying(float elapsedTime)
    {
        UnitData.DeadBehavior.Decaying(this, elapsedTime);
    }
    #endregion

    #region IAttacker
    [Header("IAttacker Properties")]
    [ShowInInspector, ReadOnly] List<TG_AttackEffectMod> m_OnHitAttackEffectMods = new List<TG_AttackEffectMod>();
    public List<TG_AttackEffectMod> OnHitAttackEffectMods
    {
        get { return m_OnHitAttackEffectMods; }
        set { m_OnHitAttackEffectMods = value; }
    }

    [ShowInInspector, ReadOnly] List<TG_AttackEffectMod> m_OnTargetKilledAttackEffectMods = new List<TG_AttackEffectMod>();
    public List<TG_AttackEffectMod> OnTargetKilledAttackEffectMods
    {
        get { return m_OnTargetKilledAttackEffectMods; }
        set { m_OnTargetKilledAttackEffectMods = value; }
    }

    /// <summary>
    /// Rolls base damage from the data's damage range, may apply a critical multiplier, then
    /// applies damage modifiers and clamps the result to 0..9999.
    /// </summary>
    public int GetDamage(out bool isCritical)
    {
        isCritical = false;
        if (UnitData)
        {
            int originValue = Mathf.RoundToInt(UnitData.NormalAttackBehavior.Damage.GetRandomValue());

            int critRate = Mathf.RoundToInt(GetCriticalRate() * 100);

            // An integer Random.Range excludes its max, so the roll runs 0..100 and a crit happens
            // when the roll is at most critRate. For example, a rate of 0.25 becomes 25, and rolls
            // 0 through 25 crit.
            if (Random.Range(0, 101) <= critRate)
            {
                isCritical = true;
                // The multiplier applies before the damage modifiers, so those modifiers then act
                // on the critical total. For example, base 20 with multiplier 1.5 gives 30 before
                // modifiers.
                originValue = Mathf.RoundToInt(originValue * GetCritDamageMultiplier());
            }

            originValue = Mathf.RoundToInt(GetModifiedStats(originValue, TG_StatsType.DAMAGE));

            originValue = Mathf.Clamp(originValue, 0, 9999);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// The same calculation without a critical roll.
    /// </summary>
    public int GetDamage()
    {
        if (UnitData)
        {
            int originValue = Mathf.RoundToInt(UnitData.NormalAttackBehavior.Damage.GetRandomValue());

            originValue = Mathf.RoundToInt(GetModifiedStats(originValue, TG_StatsType.DAMAGE));

            originValue = Mathf.Clamp(originValue, 0, 9999);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Critical rate after modifiers is clamped to 0..1 and is read by GetDamage as a fraction.
    /// </summary>
    public float GetCriticalRate()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.CriticalRate;

            originValue = GetModifiedStats(originValue, TG_StatsType.CRITICAL_RATE);

            originValue = Mathf.Clamp(originValue, 0, 1);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Clamped to 1..10 once unit data exists, so an assigned critical never lowers damage before
    /// modifiers.
    /// </summary>
    public float GetCritDamageMultiplier()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.CritDamageMultiplier;

            originValue = GetModifiedStats(originValue, TG_StatsType.CRITICAL_MULTIPLIER);

            originValue = Mathf.Clamp(originValue, 1, 10);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Divides the base cast time by the attack-duration factor the attack data returns for the
    /// current attack speed. For example, a factor of 2 turns a 1.0 s cast into 0.5 s. The result
    /// is clamped to 0..10, and the cooldown and animation-time getters below work the same way.
    /// </summary>
    public float GetCastTime()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.CastTime;

            float attackSpeedDurationMod = UnitData.NormalAttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return Mathf.Clamp(originValue / attackSpeedDurationMod, 0, 10);
        }
        else
        {
            return 0;
        }
    }
    public int GetHitsPerAttack()
    {
        if (UnitData)
        {
            int originValue = UnitData.NormalAttackBehavior.HitsPerAttack;

            originValue = Mathf.RoundToInt(GetModifiedStats(originValue, TG_StatsType.HITS_PER_ATTACK));

            originValue = Mathf.Clamp(originValue, 1, 99);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// The hit delay uses the data value with no modifiers, only clamped to 0..10.
    /// </summary>
    public float GetHitDelay()
    {
        if (UnitData)
        {
            return Mathf.Clamp(UnitData.NormalAttackBehavior.HitDelay, 0f, 10f);
        }
        else
        {
            return 0;
        }
    }
    public float GetAttackCooldown()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.AttackCooldown;

            float attackSpeedDurationMod = UnitData.NormalAttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return Mathf.Clamp(originValue / attackSpeedDurationMod, 0, 10);
        }
        else
        {
            return 0;
        }
    }
    public float GetAttackAnimTime()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.AttackAnimTime;

            float attackSpeedDurationMod = UnitData.NormalAttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return Mathf.Clamp(originValue / attackSpeedDurationMod, 0, 10);
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Attack speed after modifiers is clamped to 10..200 and feeds GetAttackDurationMod in the
    /// timing getters.
    /// </summary>
    public float GetAttackSpeed()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.AttackSpeed;

            originValue = GetModifiedStats(originValue, TG_StatsType.ATTACK_SPEED);

            originValue = Mathf.Clamp(originValue, 10, 200);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Clamped to 0..99; Attack compares its attack counter against this value.
    /// </summary>
    public int GetAttackCountBeforeRest()
    {
        if (UnitData)
        {
            int originValue = UnitData.NormalAttackBehavior.AttackCountBeforeRest;

            originValue = Mathf.RoundToInt(GetModifiedStats(originValue, TG_StatsType.ATTACK_COUNT_BEFORE_REST));

            originValue = Mathf.Clamp(originValue, 0, 99);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    public float GetRestTime()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.RestTime;

            originValue = GetModifiedStats(originValue, TG_StatsType.REST_TIME);

            originValue = Mathf.Clamp(originValue, 0, 10);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    public float GetAttackRange()
    {
        if (UnitData)
        {
            float originValue = UnitData.NormalAttackBehavior.AttackRange;

            originValue = GetModifiedStats(originValue, TG_StatsType.ATTACK_RANGE);

            originValue = Mathf.Clamp(originValue, 1, 99);

            return originValue;
        }
        else
        {
            return 0;
        }
    }
    public TG_SO_Attack GetAttackBehavior()
    {
        return UnitData.NormalAttackBehavior;
    }
    /// <summary>
    /// Copies the attack data's on-hit effects, then asks each modifier once for an effect. A
    /// modifier that returns none is removed for good, which is why the loop runs backwards.
    /// </summary>
    public List<TG_SO_AttackEffect> GetOnHitAttackEffects()
    {
        List<TG_SO_AttackEffect> attackEffect = new List<TG_SO_AttackEffect>();

        attackEffect.AddRange(GetAttackBehavior().OnHitEffects);

        if (OnHitAttackEffectMods != null)
        {
            for (int i = OnHitAttackEffectMods.Count - 1; i >= 0; i--)
            {
                TG_SO_AttackEffect attackEffectMod = OnHitAttackEffectMods[i].UseAttackEffect();
                if (attackEffectMod)
                {
                    attackEffect.Add(attackEffectMod);
                }
                else
                {
                    OnHitAttackEffectMods.RemoveAt(i);
                }
            }
        }

        return attackEffect;
    }
    /// <summary>
    /// Collects kill effects the same way, dropping modifiers that return no effect.
    /// </summary>
    public List<TG_SO_AttackEffect> GetOnTargetKilledAttackEffects()
    {
        List<TG_SO_AttackEffect> attackEffect = new List<TG_SO_AttackEffect>();

        attackEffect.AddRange(GetAttackBehavior().OnTargetKilledEffects);

        if (OnTargetKilledAttackEffectMods != null)
        {
            for (int i = OnTargetKilledAttackEffectMods.Count - 1; i >= 0; i--)
            {
                TG_SO_AttackEffect attackEffectMod = OnTargetKilledAttackEffectMods[i].UseAttackEffect();
                if (attackEffectMod)
                {
                    attackEffect.Add(attackEffectMod);
                }
                else
                {
                    OnTargetKilledAttackEffectMods.RemoveAt(i);
                }
            }
        }

        return attackEffect;
    }
    /// <summary>
    /// Returns a copy, so callers can change the list without changing the attack data's list.
    /// </summary>
    public List<TG_SO_AttackEffectRange> GetAttackEffectRanges()
    {
        List<TG_SO_AttackEffectRange> attackEffectRange = new List<TG_SO_AttackEffectRange>();

        attackEffectRange.AddRange(GetAttackBehavior().AttackEffectRanges);

        return attackEffectRange;
    }

    public void Attack(float elapsedTime, TG_StateController attacker, TG_IDamageable target, TG_SO_Attack attackBehavior)
    {
        // Starts a rest once the attack count reaches the limit. For example, with 3 attacks
        // before rest, the third OnAttackCompleted sets the counter to 3, and the next call resets
        // it and loads the rest timer.
        if (m_AttackCountBeforeRestCounter == GetAttackCountBeforeRest())
        {
            m_AttackCountBeforeRestCounter = 0;
            m_RestTimeCounter = GetRestTime();
        }
        // The gates run in order: rest, then cooldown (which Update decrements), then cast time.
        // Each call advances only the first one that is still running.
        if (m_RestTimeCounter <= 0)
        {
            if (m_AttackCooldownCounter <= 0)
            {
                if (m_CastTimeCounter <= 0)
                {
                    // The flag makes sure the sequence starts once per attack until
                    // OnAttackCompleted clears it. The animator stays disabled while the sequence
                    // plays.
                    if (!m_IsAttackSequenceCalled)
                    {
                        if (m_MyAnimator.enabled)
                        {
                            m_MyAnimator.enabled = false;
                        }
                        m_IsAttackSequenceCalled = true;
                        m_CurrentAttackSequence = attackBehavior.PlayAttackSequence(this, target);
                    }
                }
                else
                {
                    m_CastTimeCounter -= elapsedTime;
                }
            }
        }
        else
        {
            m_RestTimeCounter -= elapsedTime;
        }
    }
    public void OnAttackCompleted(TG_IDamageable target)
    {
        // Counts the attack and reloads cooldown and cast time from current stats, so attack-speed
        // changes take effect on the next attack. It also re-enables the animator and clears the
        // flag so Attack can start a new sequence.
        m_AttackCountBeforeRestCounter += 1;
        m_AttackCooldownCounter = GetAttackCooldown();
        m_CastTimeCounter = GetCastTime();
        m_IsAttackSequenceCalled = false;
        if (!m_MyAnimator.enabled)
        {
            m_MyAnimator.enabled = true;
        }
        m_CurrentAttackSequence = null;
        m_TimePassedAfterAttacking = 0;
    }
    #endregion

    #region IDamageable
    [Header("Vfx")]
    [SerializeField] GameObject m_HitEffectPrefab;
    [SerializeField] GameObject m_CriticalHitEffectPrefab;

    [Header("Sfx")]
    [SerializeField] AudioClip m_CriticalHitSfx;

    public Transform GetTransform()
    {
        return this.transform;
    }
    public Vector3 GetPosition()
    {
        return m_MyTransform.position;
    }
    public float GetHitboxHeight()
    {
        return MyCollider.bounds.size.y;
    }
    /// <summary>
    /// Ignores the attacker's allegiance; the unit is disabled when dead, inactive in the
    /// hierarchy, or untargetable, for example while still inside its spawner.
    /// </summary>
    public bool IsDisabled(TG_Allegiance attackerAllegiance)
    {
        return IsDead || !gameObject.activeInHierarchy || !Targetable;
    }
    public void TakeDamage(int damage, TG_Allegiance attackerAllegiance, bool isCritical, bool ignoreArmor)
    {
        GameObject obj;
        // A critical hit uses the critical particle pool and also plays the critical sound.
        if (isCritical)
        {
            obj = m_ParticleCriticalHitEffectPooler.GetPooledObject();
            TG_AudioManager.Instance.PlaySfx(m_CriticalHitSfx, true);
        }
        else
        {
            obj = m_ParticleHitEffectPooler.GetPooledObject();
        }
        ParticleSystem ps = obj.GetComponent<ParticleSystem>();
        obj.SetActive(true);
        ps.Play(true);

        int realDamage = damage;
        if (!ignoreArmor)
        {
            // Armor subtracts a flat amount, floored at zero. For example, 30 damage against 12.4
            // armor gives 17.6, rounded to 18, while armor of -10 raises 30 to 40.
            realDamage = Mathf.RoundToInt(Mathf.Max(damage - GetArmor(), 0));
        }

        m_CurrentHealth -= realDamage;
        m_CurrentHealth = Mathf.Max(m_CurrentHealth, 0);

        // At zero health the unit dies, and the health bar is not updated.
        if (GetCurrentHealth() <= 0)
        {
            Dead();
            return;
        }

        // The bar is shown only for a unit that is damaged but alive and has a world UI.
        if (GetCurrentHealth() > 0 && GetCurrentHealth() < GetMaxHealth())
        {
            if (gameObject.activeInHierarchy && m_UnitUI)
            {
                m_UnitUI.ShowHealthBarVisibility(true);
                m_UnitUI.UpdateHealthBar(GetCurrentHealth(), GetMaxHealth());
            }
        }
    }
    public void RestoreHealth(int healthRestored)
    {
        // Healing is capped at the current max health, and the bar on the world UI is refreshed
        // each call.
        m_CurrentHealth = Mathf.Min(m_CurrentHealth + healthRestored, GetMaxHealth());
        m_UnitUI.UpdateHealthBar(GetCurrentHealth(), GetMaxHealth());
    }
    #endregion

    #region IHaveWorldObjectUI
    public void SetWorldUI(TG_WorldObjectUI unitUI)
    {
        // The argument must be a TG_UnitUI, or the cast throws. The bar is tinted by allegiance
        // and shown only when the unit is below max health.
        this.m_UnitUI = (TG_UnitUI)unitUI;
        this.m_UnitUI.gameObject.SetActive(true);
        this.m_UnitUI.UpdateHealthBar(GetCurrentHealth(), GetMaxHealth());
        this.m_UnitUI.SetHealtBarImageBasedOnAllegiance(this.m_Allegiance);
        this.m_UnitUI.Show();
        if (GetCurrentHealth() < GetMaxHealth())
        {
            this.m_UnitUI.ShowHealthBarVisibility(true);
        }
        else
        {
            this.m_UnitUI.ShowHealthBarVisibility(false);
        }
    }
    public string GetObjectName()
    {
        return this.gameObject.name;
    }
    public bool HaveWorldUI()
    {
        // Turns false once Dead has detached the UI, even though the object may still exist.
        return !IsDead && m_UnitUI != null;
    }
    #endregion

    #region IHaveAbilities
    public void InitiateAbilities(List<TG_SO_Ability> abilityDataList)
    {
        // Controllers are appended to the existing list, and the loop stops early if the unit is
        // already dead.
        m_AbilitiesInitiated = false;
        for (int i = 0; i < abilityDataList.Count; i++)
        {
            if (this.IsDead)
            {
                break;
            }

            TG_AbilityController abilityController = new TG_AbilityController(abilityDataList[i]);
            m_AbilityControllerList.Add(abilityController);
        }
        m_AbilitiesInitiated = true;
    }
    public void UpdateAbilities()
    {
        // Updates each controller in list order and stops if the unit dies partway through.
        if (m_AbilitiesInitiated)
        {
            for (int i = 0; i < m_AbilityControllerList.Count; i++)
            {
                if (this.IsDead)
                {
                    break;
                }

                m_AbilityControllerList[i].UpdateDefault(this);
            }
        }
    }
    #endregion
}
