using UnityEngine;

/// <summary>
/// Ticks all active relics every frame.
/// </summary>
public class TG_RelicManager : MonoBehaviour
{
    [SerializeField] private TG_SO_RelicPersistents m_RelicPersistents;
    [SerializeField] private TG_SO_BattleSceneDebugger m_BattleSceneDebugger;


    private void Awake()
    {
        // In debug mode, the saved relics are replaced by the debugger's list before any Update
        // runs.
        if (m_BattleSceneDebugger.m_Relic_DebugMode)
        {
            m_RelicPersistents.Reset();
            
            // add relic
            for (int i = 0; i < m_BattleSceneDebugger.m_Relics_Value.Count; i++)
            {
                TG_SO_RelicData so = m_BattleSceneDebugger.m_Relics_Value[i];
                m_RelicPersistents.AddRelic(so);
            }
        }
    }

    private void Update()
    {
        m_RelicPersistents.UpdateActiveRelics();
    }

    // The relics outlive the scene: their effects end with this battle and start again in the next.
    private void OnDestroy()
    {
        for (int i = 0; i < m_RelicPersistents.ActiveRelics.Count; i++)
        {
            m_RelicPersistents.ActiveRelics[i].DeactivateRelic();
        }
    }
}
