using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base of every attack: the stats an attacker reads through its modifiers, the effects the attack
/// carries to what it strikes, and the sequence that plays one attack.
/// </summary>
public abstract class TG_SO_Attack : ScriptableObject
{
    /// <summary>
    /// Attack speed at which cast time, cooldown and animation time last as authored.
    /// </summary>
    public const float BASE_ATTACK_SPEED = 100f;

    [Header("Damage")]
    [SerializeField] private TG_MinMax m_Damage = new TG_MinMax(1, 1);
    /// <summary>Chance from 0 to 1.</summary>
    [SerializeField] private float m_CriticalRate;
    [SerializeField] private float m_CritDamageMultiplier = 1.5f;

    [Header("Timing")]
    [SerializeField] private float m_CastTime;
    [SerializeField] private int m_HitsPerAttack = 1;
    [SerializeField] private float m_HitDelay;
    [SerializeField] private float m_AttackCooldown = 1f;
    [SerializeField] private float m_AttackAnimTime = 0.5f;
    [SerializeField] private float m_AttackSpeed = BASE_ATTACK_SPEED;
    /// <summary>
    /// Attacks before a rest. Zero means no rest, as long as the rest time is zero too: with a rest
    /// time the attacker would rest before every attack.
    /// </summary>
    [SerializeField] private int m_AttackCountBeforeRest;
    [SerializeField] private float m_RestTime;

    [Header("Range")]
    [SerializeField] private float m_AttackRange = 1.5f;

    [Header("Effects")]
    [SerializeField] private List<TG_SO_AttackEffect> m_OnHitEffects = new List<TG_SO_AttackEffect>();
    [SerializeField] private List<TG_SO_AttackEffect> m_OnTargetKilledEffects = new List<TG_SO_AttackEffect>();
    /// <summary>
    /// The ranges pick what a landing hit strikes; with none, a projectile strikes nothing.
    /// </summary>
    [SerializeField] private List<TG_SO_AttackEffectRange> m_AttackEffectRanges = new List<TG_SO_AttackEffectRange>();

    [Header("Targets")]
    [SerializeField] private TG_SO_RuntimeSetsDatabase m_RuntimeSetsDatabase;

    #region Getter&Setter
    public TG_MinMax Damage { get => m_Damage; set => m_Damage = value; }
    public float CriticalRate { get => m_CriticalRate; set => m_CriticalRate = value; }
    public float CritDamageMultiplier { get => m_CritDamageMultiplier; set => m_CritDamageMultiplier = value; }
    public float CastTime { get => m_CastTime; set => m_CastTime = value; }
    public int HitsPerAttack { get => m_HitsPerAttack; set => m_HitsPerAttack = value; }
    public float HitDelay { get => m_HitDelay; set => m_HitDelay = value; }
    public float AttackCooldown { get => m_AttackCooldown; set => m_AttackCooldown = value; }
    public float AttackAnimTime { get => m_AttackAnimTime; set => m_AttackAnimTime = value; }
    public float AttackSpeed { get => m_AttackSpeed; set => m_AttackSpeed = value; }
    public int AttackCountBeforeRest { get => m_AttackCountBeforeRest; set => m_AttackCountBeforeRest = value; }
    public float RestTime { get => m_RestTime; set => m_RestTime = value; }
    public float AttackRange { get => m_AttackRange; set => m_AttackRange = value; }
    public List<TG_SO_AttackEffect> OnHitEffects => m_OnHitEffects;
    public List<TG_SO_AttackEffect> OnTargetKilledEffects => m_OnTargetKilledEffects;
    public List<TG_SO_AttackEffectRange> AttackEffectRanges => m_AttackEffectRanges;
    #endregion

    /// <summary>
    /// Plays one attack of the attacker on the target and ends it with the attacker's
    /// OnAttackCompleted.
    /// </summary>
    public abstract Sequence PlayAttackSequence(TG_StateController stateController, TG_IDamageable target);

    /// <summary>
    /// Durations are divided by this: speed 200 gives 2 and halves them. A speed of zero or less
    /// plays them as authored.
    /// </summary>
    public float GetAttackDurationMod(float attackSpeed)
    {
        if (attackSpeed <= 0)
        {
            return 1f;
        }

        return attackSpeed / BASE_ATTACK_SPEED;
    }

    /// <summary>
    /// Units a hit of this side can strike: the other side's. Neutral strikes no units.
    /// </summary>
    public List<TG_SO_UnitRuntimeSets> GetTargetUnitRuntimeSet(TG_Allegiance attackerAllegiance)
    {
        List<TG_SO_UnitRuntimeSets> unitSets = new List<TG_SO_UnitRuntimeSets>();
        switch (attackerAllegiance)
        {
            case TG_Allegiance.PLAYER:
                unitSets.Add(m_RuntimeSetsDatabase.enemyUnitRuntimeSets);
                break;
            case TG_Allegiance.ENEMY:
                unitSets.Add(m_RuntimeSetsDatabase.playerUnitRuntimeSets);
                break;
        }
        return unitSets;
    }

    /// <summary>
    /// Buildings a hit of this side can strike. The player also strikes neutral buildings, which is
    /// how villages are captured; the enemy strikes only player buildings.
    /// </summary>
    public List<TG_SO_BuildingRuntimeSets> GetTargetBuildingRuntimeSet(TG_Allegiance attackerAllegiance)
    {
        List<TG_SO_BuildingRuntimeSets> buildingSets = new List<TG_SO_BuildingRuntimeSets>();
        switch (attackerAllegiance)
        {
            case TG_Allegiance.PLAYER:
                buildingSets.Add(m_RuntimeSetsDatabase.enemyBuildingRuntimeSets);
                buildingSets.Add(m_RuntimeSetsDatabase.neutralBuildingRuntimeSets);
                break;
            case TG_Allegiance.ENEMY:
                buildingSets.Add(m_RuntimeSetsDatabase.playerBuildingRuntimeSets);
                break;
        }
        return buildingSets;
    }
}
