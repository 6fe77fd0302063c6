/*
 * Definition asset for one unit: ID, tier, name, archetype, faction, size group, stats, behaviour
 * state, normal attack, abilities, death behaviour, body part sprites, attack animation, animator
 * controller and spawn sounds. Most values have setters so code can change them. UnitBehavior and
 * the visual properties only have getters, so from code they can only be read.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_UnitData", menuName = "Unit/DataContainer")]
public class TG_SO_UnitData : ScriptableObject
{
    /// <summary>
    /// Size groups declared in order from smallest to largest.
    /// </summary>
    public enum TG_UnitSizeGroup
    {
        SMALL,
        MEDIUM,
        LARGE,
        VERY_LARGE
    }
    
    [Header("Identifier")]
    [SerializeField] private string m_UnitId;
    [SerializeField] private int m_Tier;
    [SerializeField] private string m_UnitName;
    [SerializeField] private TG_SO_UnitArchetype m_Archetype;
    [SerializeField] private TG_SO_Factions m_Faction;
    [SerializeField] private TG_UnitSizeGroup m_UnitSize;

    [Header("Stats")]
    [SerializeField] private TG_UnitStats m_UnitStats;

    [Header("Behavior")]
    [SerializeField] private TG_SO_State m_UnitBehavior;
    [SerializeField] private TG_SO_UnitAttack m_NormalAttackBehavior;
    [SerializeField] private List<TG_SO_Ability> m_Abilities;
    [SerializeField] private TG_SO_UnitDead m_DeadBehavior;

    [Header("Visual")]
    [SerializeField] private Sprite m_HeadSprite;
    [SerializeField] private Sprite m_HeadBackSprite;
    [SerializeField] private Sprite m_bodySprite;
    [SerializeField] private Sprite m_BodyBackSprite;
    [SerializeField] private Sprite m_ArmLSprite;
    [SerializeField] private Sprite m_ArmRSprite;
    [SerializeField] private TG_SO_AttackAnim m_AttackAnim;
    [SerializeField]
    private RuntimeAnimatorController m_AnimController;

    #region GET SET

    public string UnitId
	{
    	get { return m_UnitId; }
    	set { m_UnitId = value; }
	}

    public int Tier
	{
    	get { return m_Tier; }
    	set { m_Tier = value; }
	}

    public string UnitName
	{
    	get { return m_UnitName; }
    	set { m_UnitName = value; }
	}

    public TG_SO_UnitArchetype Archetype
	{
    	get { return m_Archetype; }
    	set { m_Archetype = value; }
	}

    public TG_SO_Factions Faction
	{
    	get { return m_Faction; }
    	set { m_Faction = value; }
	}
    
    public TG_UnitSizeGroup UnitSize
	{
    	get { return m_UnitSize; }
    	set { m_UnitSize = value; }
	}

    public TG_UnitStats UnitStats
    {
        get { return m_UnitStats; }
        set { m_UnitStats = value; }
    }

    /// <summary>
    /// There is no setter, so the behaviour state can only be assigned in the inspector.
    /// </summary>
    public TG_SO_State UnitBehavior
    {
        get { return m_UnitBehavior; }
    }

    public TG_SO_UnitAttack NormalAttackBehavior
    {
        get { return m_NormalAttackBehavior; }
        set { m_NormalAttackBehavior = value; }
    }

    /// <summary>
    /// Returns the live list, so changes made through it affect every user of this asset.
    /// </summary>
    public List<TG_SO_Ability> Abilities
    {
        get { return m_Abilities; }
        set { m_Abilities = value; }
    }

    public TG_SO_UnitDead DeadBehavior
    {
        get { return m_DeadBehavior; }
        set { m_DeadBehavior = value; }
    }

    /// <summary>
    /// Read-only expression-bodied getters; the visual data is set only through the serialized
    /// fields.
    /// </summary>
    public Sprite HeadSprite { get => m_HeadSprite; }
    public Sprite HeadBackSprite { get => m_HeadBackSprite; }
    public Sprite BodySprite { get => m_bodySprite; }
    public Sprite BodyBackSprite { get => m_BodyBackSprite; }
    public Sprite ArmLSprite { get => m_ArmLSprite; }
    public Sprite ArmRSprite { get => m_ArmRSprite; }
    public TG_SO_AttackAnim AttackAnim { get => m_AttackAnim; }
    public RuntimeAnimatorController AnimController { get => m_AnimController; }
    [Header("Audio")]
    [SerializeField]
    private List<AudioClip> m_SpawnSfxList = new List<AudioClip>();
    public AudioClip SpawnSfx { get => null;  }
    #endregion
}
