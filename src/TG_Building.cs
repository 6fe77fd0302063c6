/*
 * Runs one map building: a state-driven structure that tracks health or a capture meter, belongs
 * to a side, can generate mana for the player, and can attack. Stat getters read base values from
 * the building data asset and pass them through per-building and global modifier lists. Awake
 * picks the starting side, starts the data's behavior state, fills health and the capture meter,
 * and registers the building in the runtime set for its side. ChangeBuildingAllegiance later moves
 * it between those sets. Attack and OnAttackCompleted share cast, cooldown and rest counters,
 * while Update ticks the cooldown and the mana timer every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using DG.Tweening;

public class TG_Building : TG_StateController, TG_IDamageable, TG_ITargetable, TG_IHaveWorldObjectUI, TG_IAttacker 
{
    #region Gameplay Codes
    /// <summary>
    /// Flat and multiplicative modifiers owned by this building; GetModifiedStats combines them
    /// with the global building lists when a global asset is assigned.
    /// </summary>
    private List<TG_Stat> m_IncreaseStatsMods = new List<TG_Stat>();
    private List<TG_Stat> m_MultiplyStatsMods = new List<TG_Stat>();

    #region UnitInfo
    [Header("Components")]
    [SerializeField] private GameObject m_RendererHolder;
    private Transform m_MyTransform;

    [Header("Data")]
    [SerializeField, ReadOnly] private TG_SO_Building m_BuildingData;
    [SerializeField, ReadOnly] private int m_CurrentHealth;
    /// <summary>
    /// Capture meter used instead of health when the building can be captured; Awake fills it to
    /// max health and only player damage lowers it.
    /// </summary>
    [SerializeField, ReadOnly] private int m_CurrentAllegiancePoint;
    /// <summary>
    /// Counters driving Attack: cast and rest count down there, the cooldown counts down in Update,
    /// and OnAttackCompleted refills cast and cooldown and bumps the attack count.
    /// </summary>
    private float m_CastTimeCounter;
    private float m_AttackCooldownCounter;
    private int m_AttackCountBeforeRestCounter;
    private float m_RestTimeCounter;
    /// <summary>
    /// Seconds accumulated toward the next mana payout in GenerateMana.
    /// </summary>
    private float m_ManaGenerationRateCounter;

    [Header("Stats Modifiers")]
    [SerializeField] private TG_SO_GlobalStatsMod m_GlobalStatsMod;

    [Header("Indentifier")]
    [SerializeField, ReadOnly] private TG_BuildingType m_BuildingType;
    [SerializeField, ReadOnly] private TG_Allegiance m_CurrentAllegiance;

    [Header("Runtime Sets")]
    [SerializeField] private TG_SO_BuildingRuntimeSets m_PlayerRuntimeSets;
    [SerializeField] private TG_SO_BuildingRuntimeSets m_EnemyRuntimeSets;
    [SerializeField] private TG_SO_BuildingRuntimeSets m_NeutralRuntimeSets;
    [SerializeField] private TG_SO_SignpostRuntimeSets m_SignpostRuntimeSets;

    [Header("Resources")]
    [SerializeField] private TG_SO_BattleResources m_BattleResourcesPlayer;

    [Header("Target Unit & Building")]
    private TG_Building m_TempTargetedBuilding;
    private TG_Unit m_TempTargetedUnit;
    /// <summary>
    /// Previous target, kept by ChangeCurrentTarget before the current one is replaced.
    /// </summary>
    private TG_ITargetable m_CurrentTarget;
    private TG_ITargetable m_LastTarget;

    [Header("UI")]
    private TG_BuildingUI m_BuildingUI;

    public TG_SO_Building BuildingData { get => m_BuildingData; set => m_BuildingData = value; }

    public int CurrentAllegiancePoint { get => m_CurrentAllegiancePoint; private set => m_CurrentAllegiancePoint = value; }

    public TG_BuildingType BuildingType { get => m_BuildingType; }
    public TG_Allegiance CurrentAllegiance { get => m_CurrentAllegiance; set => m_CurrentAllegiance = value; }
    public Transform MyTransform { get => m_MyTransform; }

    [Header("Flag")]
    private bool m_CanGenerateMana;
    /// <summary>
    /// Stops Attack from starting a second attack sequence until OnAttackCompleted clears it.
    /// </summary>
    private bool m_IsAttackSequenceCalled;
    private bool m_CanBeCaptured;

    #endregion

    #region Collider
    [Header("Colliders")]
    [SerializeField] private BoxCollider m_BuildingCollider;
    [SerializeField] private BoxCollider m_SpawnerTriggerCollider;

    public BoxCollider BuildingCollider { get => m_BuildingCollider; set => m_BuildingCollider = value; }
    public BoxCollider SpawnerTriggerCollider { get => m_SpawnerTriggerCollider; set => m_SpawnerTriggerCollider = value; }

    #endregion

    #region VFX
    [Header("Allegiance Marker")]
    [SerializeField] private MeshRenderer m_AllegianceFlag;
    [SerializeField] Color m_NeutralColor;
    [SerializeField] Color m_PlayerColor;
    [SerializeField] Color m_EnemyColor;

    [Header("Vfx")]
    [SerializeField] private GameObject m_HauntedEffect;
    [SerializeField] private GameObject m_DestroyEffect;
    #endregion

    [Header("Others")]
    [SerializeField] private TG_SO_GameParameters m_GameParameter;

    public bool CanBeCaptured { get => m_CanBeCaptured;}
    public TG_Building TempTargetedBuilding { get => m_TempTargetedBuilding; set => m_TempTargetedBuilding = value; }
    public TG_Unit TempTargetedUnit { get => m_TempTargetedUnit; set => m_TempTargetedUnit = value; }
    public TG_BuildingUI BuildingUI { get => m_BuildingUI; set => m_BuildingUI = value; }

    #region Stats Getter Methods

    /// <summary>
    /// Base health passed through the modifiers and rounded to the nearest int; without a data
    /// asset it is 0, as with the other getters.
    /// </summary>
    public int GetMaxHealth()
    {
        if(m_BuildingData)
        {
            float maxHealth = m_BuildingData.BuildingStats.HealthPoint;
            maxHealth = Mathf.RoundToInt(GetModifiedStats(maxHealth, TG_StatsType.MAX_HEALTH));

            return (int)maxHealth;
        }

        return 0;
    }

    /// <summary>
    /// Returns 0 when no data asset is assigned, even if a health value was stored.
    /// </summary>
    public int GetCurrentHealth()
    {
        if (m_BuildingData)
        {
            return m_CurrentHealth;
        }

        return 0;
    }

    public float GetArmor()
    {
        if (m_BuildingData)
        {
            float armor = m_BuildingData.BuildingStats.Armor;
            armor = GetModifiedStats(armor, TG_StatsType.ARMOR);

            return armor;
        }

        return 0;
    }

    public float GetViewDistance()
    {
        if (m_BuildingData)
        {
            float viewDist = m_BuildingData.BuildingStats.ViewDistance;
            viewDist = GetModifiedStats(viewDist, TG_StatsType.VIEW_DISTANCE);

            return viewDist;
        }

        return 0;
    }

    public float GetManaGenerationRate()
    {
        if (m_BuildingData)
        {
            float manaGenRate = m_BuildingData.BuildingStats.ManaGenerationRate;
            manaGenRate = GetModifiedStats(manaGenRate, TG_StatsType.MANA_GENERATION_RATE);

            return manaGenRate;
        }

        return 0;
    }

    public float GetManaPerGeneration()
    {
        if (m_BuildingData)
        {
            float manaPerGen = m_BuildingData.BuildingStats.ManaPerGeneration;
            manaPerGen = GetModifiedStats(manaPerGen, TG_StatsType.MANA_PER_GENERATION);

            return manaPerGen;
        }

        return 0;
    }

    #endregion


    public void SetCurrentHealth(int health)
    {
        m_CurrentHealth = health;
    }

    #region Buff and Debuff
    /// <summary>
    /// After storing a max-health mod, the gain over base health is restored: base 100 with a mod
    /// making max 120 restores 20, capped at the new max by RestoreHealth.
    /// </summary>
    public void SaveIncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_IncreaseStatsMods, value, statsType);

        if (statsType == TG_StatsType.MAX_HEALTH)
        {
            int healthIncrease = GetMaxHealth() - BuildingData.BuildingStats.HealthPoint;
            RestoreHealth(healthIncrease);
        }
    }

    /// <summary>
    /// Same health top-up as SaveIncreaseStatMod, measured as the modified max minus the data's
    /// base health.
    /// </summary>
    public void SaveMultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(m_MultiplyStatsMods, value, statsType);

        if (statsType == TG_StatsType.MAX_HEALTH)
        {
            int healthIncrease = GetMaxHealth() - BuildingData.BuildingStats.HealthPoint;
            RestoreHealth(healthIncrease);
        }
    }

    /// <summary>
    /// Builds the lists handed to TG_Stat.GetModifiedStats: this building's own mod list first,
    /// then the global building list when m_GlobalStatsMod is assigned. New lists are built on each
    /// call.
    /// </summary>
    private float GetModifiedStats(float statsValue, TG_StatsType statsType)
    {
        List<List<TG_Stat>> increaseMods = new List<List<TG_Stat>>();
        increaseMods.Add(m_IncreaseStatsMods);
        if (m_GlobalStatsMod)
        {
            increaseMods.Add(m_GlobalStatsMod.Building_IncreaseStatsMods);
        }

        List<List<TG_Stat>> multiplyMods = new List<List<TG_Stat>>();
        multiplyMods.Add(m_MultiplyStatsMods);
        if (m_GlobalStatsMod)
        {
            multiplyMods.Add(m_GlobalStatsMod.Building_MultiplyStatsMods);
        }

        return TG_Stat.GetModifiedStats(increaseMods, multiplyMods, statsValue, statsType);
    }
    #endregion
    #endregion

    #region Building Behavior

    /// <summary>
    /// Starts the behavior state from the data, if any; Awake calls it before health and side are
    /// set up.
    /// </summary>
    public void Init()
    {
        if(BuildingData.BuildingBehavior != null)
        {
            ChangeToState(BuildingData.BuildingBehavior);
        }
    }

    /// <summary>
    /// Allegiance is chosen from the building type in the data, so the data decides the starting
    /// side.
    /// </summary>
    private void Awake()
    {
        m_MyTransform = transform;
        m_BuildingType = m_BuildingData.BuildingType;

        if (m_BuildingType == TG_BuildingType.PLAYER_BASE)
        {
            m_CurrentAllegiance = TG_Allegiance.PLAYER;
        }

        if (m_BuildingType == TG_BuildingType.ENEMY_BASE)
        {
            m_CurrentAllegiance = TG_Allegiance.ENEMY;
        }


        // Villages start neutral or enemy depending on the game parameter; any other value leaves
        // the side as serialized.
        if (m_BuildingType == TG_BuildingType.VILLAGE)
        {
            if (m_GameParameter.VILLAGE_BEHAVIOR_TYPE == TG_BuidingBehaviorType.ENEMY_CAN_RECAPTURE)
            {
                m_CurrentAllegiance = TG_Allegiance.NEUTRAL;
            }

            else if (m_GameParameter.VILLAGE_BEHAVIOR_TYPE == TG_BuidingBehaviorType.ENEMY_CANNOT_RECAPTURE)
            {
                m_CurrentAllegiance = TG_Allegiance.ENEMY;
            }
        }

        Init();

        // Health and capture meter both start at the modified max health.
        m_CurrentHealth = GetMaxHealth();
        CurrentAllegiancePoint = GetMaxHealth();
        m_CanBeCaptured = BuildingData.CanBeCaptured;
        m_BuildingType = m_BuildingData.BuildingType;
        // Called with the current side, so the building is removed from and re-added to that
        // side's runtime set, its flag colored, and the behavior state started again.
        ChangeBuildingAllegiance(m_CurrentAllegiance);

        // Runs after ChangeBuildingAllegiance, so a player building also starts with the haunted
        // effect hidden.
        if (m_HauntedEffect)
        {
            m_HauntedEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Removes the building from all three side sets, since nothing records which one holds it, and
    /// drops the world UI reference.
    /// </summary>
    private void OnDisable()
    {
        m_PlayerRuntimeSets.Remove(this);
        m_EnemyRuntimeSets.Remove(this);
        m_NeutralRuntimeSets.Remove(this);

        m_BuildingUI = null;
    }

    /// <summary>
    /// Runs the base state update, then mana generation for non-neutral buildings with generation
    /// enabled, then ticks down the attack cooldown that Attack waits on.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if(CurrentAllegiance != TG_Allegiance.NEUTRAL)
        {
            if(m_CanGenerateMana)
                GenerateMana(Time.deltaTime);
        }
        if (m_AttackCooldownCounter > 0)
        {
            m_AttackCooldownCounter -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Moves the world UI after the frame's Update calls so it follows the building's final
    /// position.
    /// </summary>
    void LateUpdate()
    {
        if(m_BuildingUI)
            m_BuildingUI.UpdatePosition(m_MyTransform.position);
    }

    public override void ChangeToState(TG_SO_State newState)
    {
        //Only do update when the state is different from remain state
        if (newState != m_RemainInState)
        {
            // History holds at most m_MaxHistory + 1 entries: with m_MaxHistory 10 the list grows
            // to 11, then each change drops the oldest before adding.
            if (m_StateHistory.Count > m_MaxHistory)
            {
                m_StateHistory.RemoveAt(0);
            }

            m_StateHistory.Add(newState);

            m_LastState = m_CurrentState;
            m_CurrentState = newState;
            // Because the check is against m_RemainInState, passing the current state again
            // restarts it through StartState.
            m_CurrentState.StartState(this);
        }
    }

    public void ChangeCurrentTarget(TG_ITargetable target)
    {
        m_LastTarget = m_CurrentTarget;
        m_CurrentTarget = target;
    }

    public TG_ITargetable GetCurrentTarget()
    {
        return m_CurrentTarget;
    }

    /// <summary>
    /// Accumulates frame time and pays out once it reaches the modified rate: rate 2 and 5 per
    /// generation adds 5 mana about every 2 seconds. The counter resets to 0, dropping any
    /// overshoot. Enemy buildings only reset the timer and add nothing.
    /// </summary>
    private void GenerateMana(float elapsedTime)
    {
        m_ManaGenerationRateCounter += elapsedTime;
        if (m_ManaGenerationRateCounter >= GetManaGenerationRate())
        {
            if (CurrentAllegiance == TG_Allegiance.PLAYER)
            {
                m_BattleResourcesPlayer.AddMana(GetManaPerGeneration());
                m_ManaGenerationRateCounter = 0;
                
                // When a world UI is set, the popup shows the amount just added.
                if (m_BuildingUI)
                    m_BuildingUI.TextSpawner.SpawnText(GetManaPerGeneration().ToString());
            }

            else if (CurrentAllegiance == TG_Allegiance.ENEMY)
            {
                m_ManaGenerationRateCounter = 0;
            }
        }
    }

    /// <summary>
    /// Adds mana straight to the player's resources, whatever this building's side.
    /// </summary>
    public void AddExtraMana(int mana)
    {
        m_BattleResourcesPlayer.AddMana(mana);
    }

    public void SetManaGeneratorStatus(bool value)
    {
        m_CanGenerateMana = value;
    }

    /// <summary>
    /// Uses the projectile source object when assigned, otherwise the building's own position.
    /// </summary>
    public Vector3 GetProjectileSpawnPosition()
    {
        if (projectileSource != null)
        {
            return projectileSource.transform.position;
        }

        else
        {
            return GetPosition();
        }
    }

    #region IDamageable Methods

    /// <summary>
    /// Removes the building from the runtime set of its current side, then sets flag color, haunted
    /// effect and set membership for the new side before storing it; a neutral building leaves the
    /// haunted effect as it was. The behavior state is restarted and the target cleared after the
    /// switch.
    /// </summary>
    private void ChangeBuildingAllegiance(TG_Allegiance newAllegiance)
    {
        switch (CurrentAllegiance)
        {
            case TG_Allegiance.PLAYER:
                m_PlayerRuntimeSets.Remove(this);
                break;

            case TG_Allegiance.ENEMY:
                m_EnemyRuntimeSets.Remove(this);
                break;

            case TG_Allegiance.NEUTRAL:
                m_NeutralRuntimeSets.Remove(this);
                break;
        }

        switch (newAllegiance)
        {
            case TG_Allegiance.PLAYER:
                if(m_AllegianceFlag != null)
                {
                    m_AllegianceFlag.material.SetColor("_Color", m_PlayerColor);
                }
                if (m_HauntedEffect)
                {
                    m_HauntedEffect.SetActive(true);
                }
                m_PlayerRuntimeSets.Add(this);
                break;

            case TG_Allegiance.ENEMY:
                if(m_AllegianceFlag != null)
                {
                    m_AllegianceFlag.material.SetColor("_Color", m_EnemyColor);
                }
                if (m_HauntedEffect)
                {
                    m_HauntedEffect.SetActive(false);
                }
                m_EnemyRuntimeSets.Add(this);
                break;

            case TG_Allegiance.NEUTRAL:
                if (m_AllegianceFlag != null)
                {
                    m_AllegianceFlag.material.SetColor("_Color", m_NeutralColor);
                }
                m_NeutralRuntimeSets.Add(this);
                break;
        }

        // Compared before CurrentAllegiance is overwritten below, so this sees the old side.
        if (CurrentAllegiance == TG_Allegiance.ENEMY && newAllegiance == TG_Allegiance.PLAYER)
        {
            BuildingUI.SetCaptureNotifVisibility(true);
        }

        CurrentAllegiance = newAllegiance;

        if (BuildingData.BuildingBehavior != null)
        {
            ChangeToState(BuildingData.BuildingBehavior);
            ChangeCurrentTarget(null);
        }
    }

    /// <summary>
    /// Hides the world UI and, when a destroy effect is assigned, plays the destroy sequence;
    /// TakeDamage calls it once health reaches 0.
    /// </summary>
    private void DisableBuilding()
    {
        if(m_BuildingUI)
        {
            m_BuildingUI.Hide();
        }

        if (m_DestroyEffect)
        {
            DestroyBuildingSeq().Play();
        }
    }

    /// <summary>
    /// After a 1.2 second delay: enables the destroy effect, shakes the renderer's parent for 1
    /// second, then sinks the renderer 8 units down over 6 seconds while the parent keeps shaking.
    /// On completion the destroy particles stop and the haunted particles slow to half speed. The
    /// sequence is returned for the caller to play.
    /// </summary>
    public Sequence DestroyBuildingSeq()
    {
        Sequence destroySeq = DOTween.Sequence().SetDelay(1.2f).SetId("destoyBuildingSeq")
            .AppendCallback(() => m_DestroyEffect.SetActive(true))
            .Append(m_RendererHolder.transform.parent.DOShakePosition(1, 0.2f, 2, 40,false, true))
            .Append(m_RendererHolder.transform.DOLocalMoveY(-8, 6, false).SetRelative() )
            .Join(m_RendererHolder.transform.parent.DOShakePosition(6, 0.2f, 2, 40, false, true))
            .OnComplete(() => {
                                m_DestroyEffect.GetComponent<ParticleSystem>().Stop();
                                var mainHaunted = m_HauntedEffect.GetComponent<ParticleSystem>().main;
                                mainHaunted.simulationSpeed = 0.5f;
                              });

        return destroySeq;
    }

    public Transform GetTransform()
    {
        return transform;
    }

    public Vector3 GetPosition()
    {
        return m_MyTransform.position;
    }

    /// <summary>
    /// For capturable buildings, disabled means already on the attacker's side; otherwise it means
    /// health has reached 0.
    /// </summary>
    public bool IsDisabled(TG_Allegiance attackerAllegiance)
    {
        if (m_CanBeCaptured)
        {
            return attackerAllegiance == m_CurrentAllegiance;
        }

        else
        {
            return GetCurrentHealth() <= 0;
        }
    }

    public bool IsDisabled()
    {
        return GetCurrentHealth() <= 0;
    }

    /// <summary>
    /// Non-capturable buildings lose health after armor; capturable ones lose capture points
    /// instead, only from player attacks and with armor ignored.
    /// </summary>
    public void TakeDamage(int damage, TG_Allegiance attackerAllegiance, bool isCritical, bool ignoreArmor)
    {
        if (!BuildingData.CanBeCaptured)
        {
            int actualDamage = damage;
            if (!ignoreArmor)
            {
                // Armor is subtracted, clamped at 0 and rounded: 10 damage against 3.4 armor gives
                // 6.6, which rounds to 7.
                actualDamage = Mathf.RoundToInt(Mathf.Max(damage - GetArmor(), 0));
            }

            m_CurrentHealth -= actualDamage;
            m_CurrentHealth = Mathf.Max(m_CurrentHealth, 0);

            if (GetCurrentHealth() <= 0)
            {
                DisableBuilding();  // The building is dead
            }

            else
            {
                float currentHealth = GetCurrentHealth();
                float maxHealth = GetMaxHealth();
                m_BuildingUI.UpdateHealthBar(currentHealth, maxHealth);

                // Shows the haunted effect once health drops to 10% or less, such as 12 of 120;
                // the float division keeps the fraction.
                if(currentHealth/maxHealth <= 0.1f && m_HauntedEffect != null && !m_HauntedEffect.activeInHierarchy)
                {
                    m_HauntedEffect.SetActive(true);
                }
            }
        }

        else
        {
            // Damage from other sides leaves the meter unchanged but still refreshes the bar
            // below.
            if (attackerAllegiance == TG_Allegiance.PLAYER)
            {
                CurrentAllegiancePoint -= damage;

                if (CurrentAllegiancePoint <= 0)
                {
                    // The meter is set to 0 after the switch, so the bar shows it empty under the
                    // new side.
                    ChangeBuildingAllegiance(TG_Allegiance.PLAYER);
                    CurrentAllegiancePoint = 0;
                }
            }

            // For capturable buildings the health bar displays the capture meter against max
            // health.
            m_BuildingUI.UpdateHealthBar(CurrentAllegiancePoint, GetMaxHealth());
        }
    }

    /// <summary>
    /// Adds health capped at the modified max and refreshes the world UI bar.
    /// </summary>
    public void RestoreHealth(int healthRestored)
    {
        m_CurrentHealth = Mathf.Min(m_CurrentHealth + healthRestored, GetMaxHealth());

        m_BuildingUI.UpdateHealthBar(GetCurrentHealth(), GetMaxHealth());
    }
    #endregion
    #endregion

    #region WorldObjectUI
    /// <summary>
    /// The explicit cast throws if the given UI is not a TG_BuildingUI; the bar is filled and
    /// colored for the current side before it is shown.
    /// </summary>
    public void SetWorldUI(TG_WorldObjectUI buildingUI)
    {
        this.m_BuildingUI = (TG_BuildingUI) buildingUI;
        m_BuildingUI.UpdateHealthBar(GetCurrentHealth(), GetMaxHealth());
        m_BuildingUI.SetHealtBarImageBasedOnAllegiance(m_CurrentAllegiance);
        m_BuildingUI.Show();
    }

    public string GetObjectName()
    {
        return gameObject.name;
    }

    public bool HaveWorldUI()
    {
        return m_BuildingUI != null;
    }

    #endregion

    #region Attacker Properties
    [Header("Attacker properties")] public GameObject projectileSource;

    [SerializeField] private int m_MaxHistory = 10;
    private List<TG_SO_State> m_StateHistory = new List<TG_SO_State>();

    [Header("IAttacker Properties")]
    [SerializeField, ReadOnly]
    private List<TG_AttackEffectMod> m_OnHitAttackEffectMods = new List<TG_AttackEffectMod>();
    [SerializeField, ReadOnly]
    private List<TG_AttackEffectMod> m_OnTargetKilledAttackEffectMods = new List<TG_AttackEffectMod>();
    public List<TG_AttackEffectMod> OnHitAttackEffectMods { get => m_OnHitAttackEffectMods; set => m_OnHitAttackEffectMods = value; }
    public List<TG_AttackEffectMod> OnTargetKilledAttackEffectMods { get => m_OnTargetKilledAttackEffectMods; set => m_OnTargetKilledAttackEffectMods = value; }

    #region Attack Stats and Getter
    /// <summary>
    /// Rolls base damage, then a crit, then applies damage modifiers, rounding after each step. The
    /// crit rate fraction becomes a percent compared with an integer roll from 0 to 100: rate 0.25
    /// gives 25, so rolls 0 to 25 crit, 26 of 101 values.
    /// </summary>
    public int GetDamage(out bool isCritical)
    {
        isCritical = false;
        if (m_BuildingData)
        {
            float damage = m_BuildingData.AttackBehavior.Damage.GetRandomValue();
            damage = Mathf.RoundToInt(damage);
            //Calculate Critical Multiplier
            int critRate = Mathf.RoundToInt(GetCriticalRate() * 100);
            int critRandomValue = Random.Range(0, 101);
            if (critRandomValue <= critRate)
            {
                isCritical = true;
                damage *= GetCritDamageMultiplier();  // Apply if crit
                damage = Mathf.RoundToInt(damage);
            }

            damage = GetModifiedStats(damage, TG_StatsType.DAMAGE);
            damage = Mathf.RoundToInt(damage);

            return (int)damage;
        }

        return 0;
    }

    public float GetCriticalRate()
    {
        if (m_BuildingData)
        {
            float critRate = m_BuildingData.AttackBehavior.CriticalRate;
            critRate = GetModifiedStats(critRate, TG_StatsType.CRITICAL_RATE);

            return critRate;
        }

        return 0;
    }

    public float GetCritDamageMultiplier()
    {
        if (m_BuildingData)
        {
            float critDamageMultiplier = m_BuildingData.AttackBehavior.CritDamageMultiplier;
            critDamageMultiplier = GetModifiedStats(critDamageMultiplier, TG_StatsType.CRITICAL_MULTIPLIER);

            return critDamageMultiplier;
        }

        return 0;
    }

    /// <summary>
    /// Cast time, cooldown and animation time are each divided by the data's duration mod for the
    /// current modified attack speed.
    /// </summary>
    public float GetCastTime()
    {
        if (m_BuildingData)
        {
            float castTime = m_BuildingData.AttackBehavior.CastTime;
            float durationMod = m_BuildingData.AttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return castTime/ durationMod;
        }

        return 0;
    }

    public int GetHitsPerAttack()
    {
        if (m_BuildingData)
        {
            float hitPerAttack = m_BuildingData.AttackBehavior.HitsPerAttack;
            hitPerAttack = Mathf.RoundToInt(GetModifiedStats(hitPerAttack, TG_StatsType.HITS_PER_ATTACK));

            return (int)hitPerAttack;
        }

        return 0;
    }

    /// <summary>
    /// Read straight from the data, without modifiers.
    /// </summary>
    public float GetHitDelay()
    {
        if (m_BuildingData)
        {
            return m_BuildingData.AttackBehavior.HitDelay;
        }

        return 0;
    }

    /// <summary>
    /// Divided by the same attack-speed duration mod as GetCastTime.
    /// </summary>
    public float GetAttackCooldown()
    {
        if (m_BuildingData)
        {
            float attackCD = m_BuildingData.AttackBehavior.AttackCooldown;
            float attackDurationMod = m_BuildingData.AttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return attackCD/attackDurationMod;
        }

        return 0;
    }

    public float GetAttackAnimTime()
    {
        if(m_BuildingData)
        {
            float attackAnimTime = m_BuildingData.AttackBehavior.AttackAnimTime;
            float attackDurationMod = m_BuildingData.AttackBehavior.GetAttackDurationMod(GetAttackSpeed());

            return attackAnimTime/attackDurationMod;
        }

        return 0;
    }

    public float GetAttackSpeed()
    {
        if (m_BuildingData)
        {
            float atkSpeed = m_BuildingData.AttackBehavior.AttackSpeed;
            atkSpeed = GetModifiedStats(atkSpeed, TG_StatsType.ATTACK_SPEED);

            return atkSpeed;
        }

        return 0;
    }

    /// <summary>
    /// Returns int.MinValue without data; Attack compares its counter against this value.
    /// </summary>
    public int GetAttackCountBeforeRest()
    {
        if (m_BuildingData)
        {
            int attackCount = m_BuildingData.AttackBehavior.AttackCountBeforeRest;
            attackCount = Mathf.RoundToInt(GetModifiedStats(attackCount, TG_StatsType.ATTACK_COUNT_BEFORE_REST));

            return attackCount;
        }

        return int.MinValue;
    }

    public float GetRestTime()
    {
        if (m_BuildingData)
        {
            float restTime = m_BuildingData.AttackBehavior.RestTime;
            restTime = GetModifiedStats(restTime, TG_StatsType.REST_TIME);

            return restTime;
        }

        return 0;
    }

    public float GetAttackRange()
    {
        if (m_BuildingData)
        {
            float attackRange = m_BuildingData.AttackBehavior.AttackRange;
            attackRange = GetModifiedStats(attackRange, TG_StatsType.ATTACK_RANGE);

            return attackRange;
        }

        return 0;
    }

    public TG_SO_Attack GetAttackBehavior()
    {
        return m_BuildingData.AttackBehavior;
    }

    /// <summary>
    /// Returns a new list: the data's on-hit effects plus one effect from each modifier. Looping
    /// backwards lets spent modifiers, whose UseAttackEffect returns nothing, be removed without
    /// skipping the next one.
    /// </summary>
    public List<TG_SO_AttackEffect> GetOnHitAttackEffects()
    {
        List<TG_SO_AttackEffect> attackEffects = new List<TG_SO_AttackEffect>();
        attackEffects.AddRange(GetAttackBehavior().OnHitEffects);

        if(OnHitAttackEffectMods != null)
        {
            for(int i = OnHitAttackEffectMods.Count - 1; i >= 0; i--)
            {
                var attackEffect = OnHitAttackEffectMods[i].UseAttackEffect();
                if (attackEffect)
                {
                    attackEffects.Add(attackEffect);
                }

                else
                {
                    OnHitAttackEffectMods.RemoveAt(i);
                }
            } 
        }

        return attackEffects;
    }

    /// <summary>
    /// Same pattern as GetOnHitAttackEffects for effects applied when a target is killed.
    /// </summary>
    public List<TG_SO_AttackEffect> GetOnTargetKilledAttackEffects()
    {
        List<TG_SO_AttackEffect> attackEffects = new List<TG_SO_AttackEffect>();
        attackEffects.AddRange(GetAttackBehavior().OnTargetKilledEffects);

        if (OnTargetKilledAttackEffectMods != null)
        {
            for (int i = OnTargetKilledAttackEffectMods.Count - 1; i >= 0; i--)
            {
                var attackEffect = OnTargetKilledAttackEffectMods[i].UseAttackEffect();

                if (attackEffect)
                {
                    attackEffects.Add(attackEffect);
                }

                else
                {
                    OnTargetKilledAttackEffectMods.RemoveAt(i);
                }

            }
        }

        return attackEffects;
    }

    /// <summary>
    /// Copies the data's effect ranges into a new list, so callers can change it without touching
    /// the data asset.
    /// </summary>
    public List<TG_SO_AttackEffectRange> GetAttackEffectRanges()
    {
        List<TG_SO_AttackEffectRange> attackEffectRange = new List<TG_SO_AttackEffectRange>();
        attackEffectRange.AddRange(GetAttackBehavior().AttackEffectRanges);

        return attackEffectRange;
    }
    #endregion

    #region Attack Method
    /// <summary>
    /// Called with frame time while attacking. Once the attack count reaches the modified limit it
    /// resets and the rest time starts. While resting only the rest counter ticks; after that
    /// nothing happens until Update has run the cooldown out, then the cast counter ticks, and when
    /// it is done the attack sequence plays once until OnAttackCompleted clears the flag.
    /// </summary>
    public void Attack(float elapsedTime, TG_StateController attacker, TG_IDamageable target, TG_SO_Attack attackBehavior)
    {
        if (m_AttackCountBeforeRestCounter == GetAttackCountBeforeRest())
        {
            m_AttackCountBeforeRestCounter = 0;
            m_RestTimeCounter = GetRestTime();
        }

        if (m_RestTimeCounter <= 0)
        {
            if (m_AttackCooldownCounter <= 0)
            {
                if (m_CastTimeCounter <= 0)
                {
                    if (!m_IsAttackSequenceCalled)
                    {
                        m_IsAttackSequenceCalled = true;
                        attackBehavior.PlayAttackSequence(this, target);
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

    /// <summary>
    /// Refills cooldown and cast time from the current stats, so stat changes take effect from the
    /// next attack, and allows the next sequence to play. With a limit of 3, the third completion
    /// makes the next Attack call start resting.
    /// </summary>
    public void OnAttackCompleted(TG_IDamageable target)
    {
        m_AttackCountBeforeRestCounter++;
        m_AttackCooldownCounter = GetAttackCooldown();
        m_CastTimeCounter = GetCastTime();
        m_IsAttackSequenceCalled = false;
    }
    #endregion
    #endregion

    #region Debug
    [Header("Debug")]
    [SerializeField] private bool m_ActivateDebug;    
    #endregion

    #region Interface
    /// <summary>
    /// Always 0 for buildings.
    /// </summary>
    public float GetHitboxHeight()
    {
        return 0;
    }
    #endregion
}
