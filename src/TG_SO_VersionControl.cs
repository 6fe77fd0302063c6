/*
 * Stores the last stable version strings for game data and global data. It compares a save's
 * version against each one through TG_SaveDataManager.CompareVersion, which defines what the
 * returned bool means.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_VersionControl", menuName = "Utility/VersionControl")]
public class TG_SO_VersionControl : ScriptableObject
{
    public string lastStableGamedataVersion = "";
    public string lastStableGlobalDataVersion = "";

    public bool CheckGamedataVersion(string savedataVersionNumber)
    {
        return TG_SaveDataManager.CompareVersion(savedataVersionNumber, lastStableGamedataVersion);
    }

    public bool CheckGlobalDataVersion(string savedataVersionNumber)
    {
        return TG_SaveDataManager.CompareVersion(savedataVersionNumber, lastStableGlobalDataVersion);
    }
}
