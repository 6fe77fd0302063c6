/*
 * Card database asset type for squads, adding nothing to its base.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_SquadDatabase", menuName = "Database/Squad Database")]
public class TG_SO_SquadDatabase : TG_SO_CardDatabase
{
}
