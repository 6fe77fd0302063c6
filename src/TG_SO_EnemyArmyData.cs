/*
 * Enemy army asset exposing an ID, a name, an archetype and a squad list through get-only
 * properties. InitData sets all four at once, and the squad list is stored by reference rather
 * than copied.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Enemy Army", menuName = "Data/Enemy/Army")]
public class TG_SO_EnemyArmyData : ScriptableObject
{
    [SerializeField]
    string m_ArmyID;
    [SerializeField]
    string m_ArmyName;
    [SerializeField]
    TG_SO_EnemyArmyArchetype m_Archetype;
    [SerializeField]
    List<TG_SO_SquadData> m_SquadList;

    public string ArmyID => m_ArmyID;
    public string ArmyName => m_ArmyName;
    public TG_SO_EnemyArmyArchetype Archetype => m_Archetype;
    public List<TG_SO_SquadData> SquadList => m_SquadList;

    public void InitData(string armyID, string ArmyName, TG_SO_EnemyArmyArchetype archetype, List<TG_SO_SquadData> squadList)
    {
        m_ArmyID = armyID;
        m_ArmyName = ArmyName;
        m_Archetype = archetype;
        m_SquadList = squadList;
    }
}
