using UnityEngine;

// Data for spell's target and type. For manipulating ui info and its function.
[CreateAssetMenu(fileName = "SpellType", menuName = "Data/Spell/Type")]
public class TG_SO_SpellType : ScriptableObject
{
    [SerializeField]
    private string m_TypeName;

    [SerializeField]
    private string m_TypeDesc;

    public string TypeName
    {
        get { return m_TypeName; }
        set { m_TypeName = value; }
    }

    public string TypeDesc
    {
        get { return m_TypeDesc; }
        set { m_TypeDesc = value; }
    }
}
