using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

/// <summary>
/// NONE comes first, so it is the default for unset fields.
/// </summary>
public enum TG_Biome
{
    NONE,
    SNOW,
    DESERT,
    PLAINS,
    FOREST,
    MOUNTAINS,
    GOVERNMENT,
    SWAMP
}

/// <summary>
/// Timing and damage contract for anything that attacks; the timing values are scaled by
/// GetAttackSpeed.
/// </summary>
public interface TG_IAttacker
{
    int GetDamage(out bool isCritical); // may or may not have critical damage
    float GetCriticalRate();
    float GetCritDamageMultiplier();
    float GetCastTime();
    int GetHitsPerAttack();
    float GetHitDelay(); // time between hit per attack
    float GetAttackCooldown(); // time after attack animation to enter next attack state
    float GetAttackAnimTime(); // the time it takes for the attack animation to finish
    /// <summary>
    /// Example: at speed 2, a 1 second cast time would take 0.5 seconds.
    /// </summary>
    float GetAttackSpeed(); // this is the speed of the attack 'animation'. Eg. higher speed will make every phase last faster: cast time, hit delay, attack cooldown, and attack animation time
    int GetAttackCountBeforeRest();
    float GetRestTime();
    float GetAttackRange();
    TG_SO_Attack GetAttackBehavior();
    List<TG_SO_AttackEffect> GetOnHitAttackEffects();
    List<TG_SO_AttackEffect> GetOnTargetKilledAttackEffects();
    List<TG_AttackEffectMod> OnHitAttackEffectMods { get; set; }
    List<TG_AttackEffectMod> OnTargetKilledAttackEffectMods { get; set; }        
    List<TG_SO_AttackEffectRange> GetAttackEffectRanges();
    // Methods
    void Attack(float elapsedTime, TG_StateController attacker, TG_IDamageable target, TG_SO_Attack attackBehavior);
    void OnAttackCompleted(TG_IDamageable target);
}

public interface TG_ITargetable
{
    Transform GetTransform();
    Vector3 GetPosition();
    float GetHitboxHeight();
    bool IsDisabled(TG_Allegiance attackerAllegiance);
}

/// <summary>
/// A target that can also lose and regain health.
/// </summary>
public interface TG_IDamageable : TG_ITargetable
{
    /// <summary>
    /// The attacker's allegiance is passed in so the receiver can decide whether the hit applies.
    /// </summary>
    void TakeDamage(int damage, TG_Allegiance attackerAllegiance, bool isCritical, bool ignoreArmor);
    void RestoreHealth(int healthRestored);
}

public interface TG_IHaveAbilities
{
    void InitiateAbilities(List<TG_SO_Ability> abilityDataList);
    void UpdateAbilities();
}

public enum TG_PauseStates
{
    NONE,
    PAUSED,
    SETTING,
    INVENTORY
}

public interface TG_IHaveWorldObjectUI
{
    void SetWorldUI(TG_WorldObjectUI worldObjectUI);
    string GetObjectName();
    bool HaveWorldUI();
}
