/*
 * Stores an archetype name, which InitData sets from code and ArchetypeName exposes read-only.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UnitArchetype", menuName = "Unit/Archetype")]
public class TG_SO_UnitArchetype : ScriptableObject
{
    [SerializeField]
    private string m_ArchetypeName;
    public string ArchetypeName { get => m_ArchetypeName; }

    public void InitData(string name)
    {
        m_ArchetypeName = name;
    }
}
