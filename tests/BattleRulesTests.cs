// The battle's rules through the game's classes, on the shipped unit data and the host's battle prefabs.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The first two tests load the battle scene through LoadBattle or Battle; the last two build units
/// and projectiles with Prefabs and no scene.
/// </summary>
public class BattleRulesTests : EngineTest
{
    /// <summary>Units and projectiles outside a scene: the prefabs, a sound manager and a projectile pool.</summary>
    static void Prefabs()
    {
        Scenes.RegisterAll();
        new GameObject("Audio").AddComponent<TG_AudioManager>();
        var holder = new GameObject("Projectiles");
        // In Unity a component added to an inactive object gets Awake only when the object is
        // activated, so the projectile manager starts up with its database already set.
        holder.SetActive(false);
        holder.AddComponent<TG_ProjectileManager>().projectileDatabase = Scenes.Asset<TG_SO_ProjectileDatabase>("ProjectileDatabase");
        holder.SetActive(true);
    }

    static TG_Unit Spawn(string prefab, string unitData, Vector3 position)
    {
        GameObject go = Object.Instantiate(Scenes.Asset<GameObject>(prefab));
        go.transform.position = position;
        var unit = go.GetComponent<TG_Unit>();
        unit.Init(Scenes.Asset<TG_SO_UnitData>(unitData));
        unit.ChangeToState(ScriptableObject.CreateInstance<TG_SO_BasicState>()); // idle: the test plays the attack itself
        return unit;
    }

    static TG_Projectile FlyingProjectile()
    {
        // The true argument includes inactive children. Only an active, initialized projectile
        // counts as flying, so one waiting in the pool is skipped; null means none is in flight.
        foreach (var p in MyTools_GenericSingleton<TG_ProjectileManager>.Instance.GetComponentsInChildren<TG_Projectile>(true))
            if (p.gameObject.activeSelf && p.IsInitialized) return p;
        return null;
    }

    [Fact]
    public void BattleFlowGoesFromLoadingThroughCameraStartAndStarterCardsToBattling()
    {
        TG_BattleSceneManager manager = LoadBattle();
        var states = new List<string> { manager.CurrentState.name };
        // Steps one frame at a time for at most 1800 frames. A state name is added only when it
        // differs from the last one recorded, so the list gives the order of states without
        // repeats.
        for (int i = 0; i < 1800 && manager.CurrentState.name != "BattleState_Battling"; i++)
        {
            EngineLoop.Frame();
            if (manager.CurrentState.name != states[states.Count - 1]) states.Add(manager.CurrentState.name);
        }

        Assert.Equal(new[] { "BattleState_Loading", "BattleState_Camera", "BattleState_Start", "BattleState_StarterCards", "BattleState_Battling" }, states);
        Assert.Equal(Scenes.Asset<TG_SO_GameParameters>("TG_SO_GameParameters").CARD_HAND_SIZE, TG_PlayerBaseManager.Instance.InHand.Count);
        Assert.True(manager.EnemiesManager.enabled);
    }

    [Fact]
    public void BuffRaisesArmourUntilItsDurationRunsOut()
    {
        Battle();
        TG_Building playerBase = Scenes.Asset<TG_SO_BuildingRuntimeSets>("RuntimeSets_PlayerBuildings").GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0];
        Scenes.Asset<TG_SO_SquadSpawner>("SquadSpawner").SpawnSquad(Scenes.Asset<TG_SO_SquadData>("squad_skeleton"), playerBase,
            new GameObject("Squads").transform, playerBase.transform.position);
        // Runs half a second of play before the test takes the first unit of the player unit set
        // as a skeleton of the spawned squad.
        EngineLoop.Run(0.5f);
        TG_Unit skeleton = Scenes.Asset<TG_SO_UnitRuntimeSets>("RuntimeSets_PlayerUnits").GetObject(0);
        float armour = skeleton.GetArmor();
        var fortify = Scenes.Asset<TG_SO_BuffData>("Buff_Fortify");

        skeleton.AddBuff(fortify);
        Assert.Equal(armour + 2f, skeleton.GetArmor());
        // Brackets the expiry by half a second on each side: a buff lasting 5 s is checked still
        // on at 4.5 s and off at 5.5 s.
        EngineLoop.Run(fortify.BuffDuration - 0.5f);
        Assert.Equal(armour + 2f, skeleton.GetArmor());
        EngineLoop.Run(1f);
        Assert.Equal(armour, skeleton.GetArmor());
    }

    [Fact]
    public void RangedAttackLaunchesAProjectileWhoseHitTakesTheRolledDamageLessArmour()
    {
        Prefabs();
        TG_Unit archer = Spawn("Prefab_Unit_Player", "unit_archer", Vector3.zero);
        TG_Unit skeleton = Spawn("Prefab_Unit_Enemy", "unit_skeleton", new Vector3(5f, 0f, 0f));
        int health = skeleton.GetCurrentHealth();

        archer.GetAttackBehavior().PlayAttackSequence(archer, skeleton);
        TG_Projectile arrow = null;
        // PlayAttackSequence only starts the attack; up to 120 frames are allowed for an arrow to
        // leave the pool.
        for (int i = 0; i < 120 && arrow == null; i++) { EngineLoop.Frame(); arrow = FlyingProjectile(); }
        Assert.NotNull(arrow);
        int damage = arrow.Damage;
        Assert.InRange(damage, 5, 11);
        Assert.Equal(health, skeleton.GetCurrentHealth());

        EngineLoop.Run(2f);
        // Armour is rounded to an int and subtracted, never going below zero: damage 8 against
        // armour 2.6 takes 5, and damage 5 against armour 6 takes 0.
        Assert.Equal(health - Mathf.Max(damage - Mathf.RoundToInt(skeleton.GetArmor()), 0), skeleton.GetCurrentHealth());
        Assert.Null(FlyingProjectile());
    }

    [Fact]
    public void ParabolicProjectileArcsAndLandsAtItsTarget()
    {
        Prefabs();
        var target = new GameObject("Target").AddComponent<TG_Waypoint>();
        target.transform.position = new Vector3(6f, 0f, 2f);
        var arrow = Object.Instantiate(Scenes.Asset<GameObject>("Prefab_Projectile_Arrow")).GetComponent<TG_Projectile>();
        arrow.transform.position = new Vector3(0f, 1f, 0f);
        var none = new List<TG_SO_AttackEffect>();
        arrow.Init(null, target, 5, false, 8f, false, false, none, none, new List<TG_SO_AttackEffectRange>(),
            Scenes.Asset<TG_SO_AttackMotion>("AttackMotion_Parabolic"), new List<TG_SO_UnitRuntimeSets>(),
            new List<TG_SO_BuildingRuntimeSets>(), TG_Allegiance.PLAYER);

        float peak = 0f;
        Vector3 last = arrow.transform.position;
        // Storing the position before each step leaves last at the arrow's final active position;
        // the loop ends on release or after 300 frames.
        for (int i = 0; i < 300 && arrow.gameObject.activeSelf && arrow.IsInitialized; i++)
        {
            last = arrow.transform.position;
            // Height is measured above the midpoint of start and target. If the target sits at y
            // 0, that midpoint is at y 0.5, so a position at y 2.2 scores 1.7.
            peak = Mathf.Max(peak, last.y - Vector3.Lerp(new Vector3(0f, 1f, 0f), target.GetPosition(), 0.5f).y);
            EngineLoop.Frame();
        }

        Assert.True(peak > 1.5f, "the arrow flies in an arc, peak " + peak);
        Assert.True(Vector3.Distance(last, target.GetPosition()) < 0.01f, "lands at " + last);
    }
}
