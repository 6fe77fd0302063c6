/*
 * Adds nothing to TG_SO_CardDatabase; it only makes a utility card database creatable from the
 * asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "UtilityDatabase", menuName = "Database/UtilityDatabase")]
public class TG_SO_UtilityCardDatabase : TG_SO_CardDatabase
{
    
}
