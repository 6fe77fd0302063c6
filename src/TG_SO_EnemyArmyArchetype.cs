using UnityEngine;

/// <summary>
/// The kind of an enemy army, named like the archetype rows of the design sheet.
/// </summary>
[CreateAssetMenu(fileName = "Enemy Army Archetype", menuName = "Data/Enemy/Archetype")]
public class TG_SO_EnemyArmyArchetype : ScriptableObject
{
    [SerializeField]
    string m_ArchetypeID;
    [SerializeField]
    string m_ArchetypeName;

    public string ArchetypeName => m_ArchetypeName;
}
