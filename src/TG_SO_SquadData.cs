using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

/// <summary>
/// Represents the data of a squad unit, containing information about its attributes, training time, members, and upgrades.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_SquadData", menuName = "Data/Squad")]
public class TG_SO_SquadData : TG_SO_CardData
{
    [SerializeField, BoxGroup("SquadData"), BoxGroup("SquadData/STATS"), LabelWidth(120)]
    private int m_ExpToLevelUp;

    /// <summary>Training Time before squad spawn.</summary>
    [SerializeField, BoxGroup("SquadData/STATS"), LabelWidth(120)]
    private float m_TrainingTime;

    /// <summary>Trooper is member or unit while Squad is parent for all 3 trooper.</summary>
    [SerializeField, BoxGroup("SquadData/TYPE INFO"), LabelWidth(120)]
    private TG_SO_UnitArchetype m_Archetype;

    [SerializeField, BoxGroup("SquadData/TYPE INFO"), LabelWidth(120)]
    private TG_SO_Factions m_Faction;

    [ListDrawerSettings(ListElementLabelName = "m_UnitName"), BoxGroup("SquadData/MEMBERS")]
    public List<TG_SquadMember> m_SquadMembers = new List<TG_SquadMember>();

    [SerializeField, BoxGroup("SquadData/TROOP TREES"), ListDrawerSettings(ListElementLabelName = "m_CardName")]
    private List<TG_SO_SquadData> m_SquadUpgradeFrom;

    [SerializeField, BoxGroup("SquadData/TROOP TREES"), ListDrawerSettings(ListElementLabelName = "m_CardName")]
    private List<TG_SO_SquadData> m_SquadUpgradeChoiceData;

    public TG_SO_UnitArchetype Archetype
    {
        get { return m_Archetype; }
        set
        {
            m_Archetype = value;
        }
    }

    public TG_SO_Factions Faction
    {
        get { return m_Faction; }
        set { m_Faction = value; }
    }

    public float TrainingTime
    {
        get { return m_TrainingTime; }
        set { m_TrainingTime = value; }
    }

    public List<TG_SquadMember> SquadMembers
    {
        get { return m_SquadMembers; }
        set { m_SquadMembers = value; }
    }

    public List<TG_SO_SquadData> SquadUpgradeChoiceData { get => m_SquadUpgradeChoiceData; set => m_SquadUpgradeChoiceData = value; }
    public List<TG_SO_SquadData> SquadUpgradeFrom { get => m_SquadUpgradeFrom; set => m_SquadUpgradeFrom = value; }
    public int ExpToLevelUp { get => m_ExpToLevelUp; set => m_ExpToLevelUp = value; }

    /// <summary>
    /// Gets the total number of members in the squad.
    /// </summary>
    /// <returns>The total number of members in the squad.</returns>
    public int GetMemberCount()
    {
        // get counting total number of members in squad
        int sum = 0;
        foreach (TG_SquadMember unit in SquadMembers)
        {
            sum += unit.m_Count;
        }
        return sum;
    }

    /// <summary>
    /// Calculates the total health of the squad.
    /// </summary>
    /// <returns>The total health of the squad.</returns>
    public float GetTotalHealth()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in m_SquadMembers)
        {
            sum += (unit.m_UnitData.UnitStats.HealthPoint * unit.m_Count);
        }
        return sum;
    }

    /// <summary>
    /// Calculates the total armor value of the squad.
    /// </summary>
    /// <returns>The total armor value of the squad.</returns>
    public float GetTotalArmor()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in m_SquadMembers)
        {
            sum += (unit.m_UnitData.UnitStats.Armor * unit.m_Count);
        }
        return sum;
    }

    /// <summary>
    /// Calculates the total damage dealt by the squad.
    /// </summary>
    /// <returns>The total damage dealt by the squad.</returns>
    public TG_MinMax GetTotalDamage()
    {
        float sumMin = 0;
        float sumMax = 0;
        foreach (TG_SquadMember unit in m_SquadMembers)
        {
            sumMin += (unit.m_UnitData.NormalAttackBehavior.Damage.minValue * unit.m_Count);
            sumMax += (unit.m_UnitData.NormalAttackBehavior.Damage.maxValue * unit.m_Count);
        }
        TG_MinMax minMax = new TG_MinMax(sumMin, sumMax);
        return minMax;
    }

    /// <summary>
    /// Calculates the total attack speed of the squad.
    /// </summary>
    /// <returns>The total attack speed of the squad.</returns>
    public float GetTotalAttackSpeed()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in SquadMembers)
        {
            sum += (unit.m_UnitData.NormalAttackBehavior.AttackSpeed * unit.m_Count);
        }
        return sum;
    }

    // x -> for stat ui
    public float GetTotalMoveSpeed()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in SquadMembers)
        {
            sum += (unit.m_UnitData.UnitStats.MoveSpeed * unit.m_Count);
        }
        return sum;
    }

    public float GetTotalAttackRange()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in SquadMembers)
        {
            sum += (unit.m_UnitData.NormalAttackBehavior.AttackRange * unit.m_Count);
        }
        return sum;
    }

    /// <summary>
    /// Rates are summed times count, so the total can go past any per-unit cap, such as 100
    /// percent.
    /// </summary>
    public float GetTotalCriticalChance()
    {
        float sum = 0;
        foreach (TG_SquadMember unit in SquadMembers)
        {
            sum += (unit.m_UnitData.NormalAttackBehavior.CriticalRate * unit.m_Count);
        }
        return sum;
    }

    // x -> button that will take first unit sprite data and passed as icon
    [HorizontalGroup("SquadData/Split", LabelWidth = 1)]
    [VerticalGroup("SquadData/Split/ICON")]
    [Button("Get Icon")]
    public void GetIconFromUnitSprite()
    {
        CardIcon = m_SquadMembers[0].m_UnitData.HeadSprite;
        if(CardIcon == null)
        {
            CardIcon = m_SquadMembers[0].m_UnitData.BodySprite;
        }
    }

    /// <summary>
    /// Same contract as the spell version: empty returns null.
    /// </summary>
    public List<TG_SO_SquadData> GetUpgradeChoices()
    {
        if (SquadUpgradeChoiceData.Count <= 0)
        {
            return null;
        }

        return SquadUpgradeChoiceData;
    }
}
