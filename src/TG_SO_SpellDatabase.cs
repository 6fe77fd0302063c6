using UnityEngine;

/// <summary>
/// Represents a database of casting spells, allowing for easy management and retrieval of spell data.
/// </summary>
[CreateAssetMenu(fileName = "SpellDatabase", menuName = "Database/SpellDatabase")]
public class TG_SO_SpellDatabase : TG_SO_CardDatabase
{
}
