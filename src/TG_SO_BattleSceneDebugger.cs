using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug switches of the battle scene. Each *_DebugMode flag makes its reader take the value beside
/// it instead of the run's data; the shortcut cheat turns on the battle's debug keys (1 loses,
/// 2 wins, 0 goes back to the main menu).
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_BattleSceneDebugger", menuName = "TG_ScriptableObject/BattleSceneDebugger")]
public class TG_SO_BattleSceneDebugger : ScriptableObject
{
    [Header("Shortcut Keys")]
    public bool m_ActivateShortcutCheat;

    [Header("Player Base")]
    public bool m_PlayerBaseHealth_DebugMode;
    public int m_PlayerBaseHealth_Value;

    [Header("Player Deck")]
    public bool m_PlayerDeck_DebugMode;
    public TG_SO_DeckData m_PlayerDeck_Value;

    [Header("Relics")]
    // Replaces the run's relics and clears the global stats mods.
    public bool m_Relic_DebugMode;
    public List<TG_SO_RelicData> m_Relics_Value = new List<TG_SO_RelicData>();

    [Header("Enemy Army")]
    // Swaps the army and its spawn pattern together.
    public bool m_EnemyArmy_DebugMode;
    public TG_SO_EnemyArmyData m_EnemyArmy_Value;
    public TG_SO_EnemySpawnPattern m_EnemySpawnPattern_Value;
}
