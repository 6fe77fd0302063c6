using UnityEngine;

/// <summary>
/// Debug switches of the world map.
/// </summary>
[CreateAssetMenu(fileName = "WorldMapDebugger", menuName = "Utility/WorldMapDebugger")]
public class TG_SO_WorldMapDebugger : ScriptableObject
{
    /// <summary>
    /// When set, the world map writes each event's attributes into the debug panel.
    /// </summary>
    public bool showDebugPanel;
}
