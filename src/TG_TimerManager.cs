using UnityEngine;

/// <summary>
/// Measures play time in real seconds (unscaled, so pauses and slow motion still count). The
/// session timer covers the time on a run since the last save; the battle timer covers the
/// current battle. While a timer runs its value grows; after Stop it holds the measured time.
/// Stopping a timer that is not running gives 0, so the same time is never counted twice.
/// </summary>
public class TG_TimerManager : MyTools_GenericSingleton<TG_TimerManager>
{
    private float m_SessionStartTime;
    private float m_PlayTimeSession;
    private bool m_IsRecordingSession;

    private float m_BattleStartTime;
    private float m_PlayTimeBattle;
    private bool m_IsRecordingBattle;

    public float playTimeSession { get => m_IsRecordingSession ? Time.unscaledTime - m_SessionStartTime : m_PlayTimeSession; }
    public float playTimeBattle { get => m_IsRecordingBattle ? Time.unscaledTime - m_BattleStartTime : m_PlayTimeBattle; }

    public void StartSessionPlaytimeRecording()
    {
        m_SessionStartTime = Time.unscaledTime;
        m_IsRecordingSession = true;
    }

    public void StopSessionPlaytimeRecording()
    {
        m_PlayTimeSession = m_IsRecordingSession ? Time.unscaledTime - m_SessionStartTime : 0f;
        m_IsRecordingSession = false;
    }

    public void StartBattlePlaytimeRecording()
    {
        m_BattleStartTime = Time.unscaledTime;
        m_IsRecordingBattle = true;
    }

    public void StopBattlePlaytimeRecording()
    {
        m_PlayTimeBattle = m_IsRecordingBattle ? Time.unscaledTime - m_BattleStartTime : 0f;
        m_IsRecordingBattle = false;
    }
}
