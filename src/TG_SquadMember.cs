/// <summary>
/// One kind of unit in a squad and how many of it the squad spawns. m_UnitName only labels the
/// entry in the inspector list.
/// </summary>
[System.Serializable]
public class TG_SquadMember
{
    public string m_UnitName;
    public TG_SO_UnitData m_UnitData;
    public int m_Count = 1;
}
