using UnityEngine;

/// <summary>
/// A faction that squads and units belong to. Databases compare factions by asset and look them
/// up by FactionID (for example "AD" for the Army of Darkness).
/// </summary>
[CreateAssetMenu(fileName = "Faction", menuName = "Data/Faction")]
public class TG_SO_Factions : ScriptableObject
{
    [SerializeField] private string m_FactionID;

    public string FactionID { get => m_FactionID; set => m_FactionID = value; }
}
