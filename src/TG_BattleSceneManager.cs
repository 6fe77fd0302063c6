/*
 * Runs one battle scene on top of a state controller: Awake sets the initial state and the enrage
 * countdown, and Start wires the settings and inventory buttons so they open and close pause
 * screens through TogglePause. Each frame, Update handles the Escape, Z and debug shortcut keys,
 * while the states call into the public methods to pause, end the battle, or tick the enrage
 * timer. Win and Lose write the result and the remaining base health into the shared persistents
 * for the next battle scene. The two instant flags are set by shortcut keys and read by the
 * base-destroyed checks.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Rensarex.FFT.IsometricCamera;

public class TG_BattleSceneManager : TG_StateController
{
    [Header("Manager Reference")]
    [SerializeField] private TG_IsometricCamera m_IsometricCamera;
    [SerializeField] private TG_IsometricCameraController m_IsometricCameraController;
    [SerializeField] private TG_EnemiesManager m_EnemiesManager;
    [SerializeField] private TG_SpellManager m_SpellManager;
    [SerializeField] private TG_SignpostManager m_SignpostManager;
    [SerializeField] private TG_MapManager m_MapManager;

    [Header("Runtime Sets")]
    [SerializeField] private TG_SO_RuntimeSetsDatabase m_RuntimeSetsDatabase;

    [Header("State variable")]
    [SerializeField] private TG_SO_State m_InitialState;
    [SerializeField] private TG_SO_State m_BattlingState;
    [SerializeField] private TG_SO_State m_BattlePausedState;

    [Header("UI")]
    [SerializeField] private GameObject m_Canvas;
    [SerializeField] private TG_BattlingUI m_BattlingUI;
    [SerializeField] private TG_BattleLoadingUI m_BattleLoadingUI;
    [SerializeField] private TG_BattleStartUI m_BattleStartUI;
    [SerializeField] private TG_BattleEndUI m_BattleEndUI;
    [SerializeField] private TG_BattlePauseUI m_BattlePauseUI;
    [SerializeField] private Button m_SettingButton;
    [SerializeField] private Button m_InventoryButton;

    /// <summary>
    /// Toggled by the Z key and passed to BattlingUI; it starts true, so the first press hides the
    /// UI.
    /// </summary>
    private bool m_BattlingUIVisbility = true;

    [Header("Flags")]
    private bool m_IsPaused;
    public bool IsPaused { get { return m_IsPaused; } private set { m_IsPaused = value; } }

    /// <summary>
    /// Holds the pause screen that was shown before the current one, which lets TogglePause return
    /// to the pause menu when a screen opened from it closes.
    /// </summary>
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private TG_PauseStates m_LastPauseState;
    [SerializeField, Sirenix.OdinInspector.ReadOnly] private TG_PauseStates m_PauseState;

    /// <summary>
    /// Debug flags set by shortcut keys; the base-destroyed checks return true while they are set,
    /// and Win and Lose clear them so they do not carry over.
    /// </summary>
    private bool m_InstantWin;
    private bool m_InsntatLose;

    [Header("Enrage System")]
    [SerializeField] private TG_SO_GameParameters m_GameParameter;
    /// <summary>
    /// Seconds left before the enrage effect runs; Awake starts it at ENRAGE_TIME, and
    /// CountdownEnrageTimer lowers it.
    /// </summary>
    private float m_EnrageTimeCounter;
    [SerializeField] private TG_EnrageUIManager m_EnrageUI;
    /// <summary>
    /// Stops the enrage effect from running more than once, and tells Win and Lose whether they
    /// need to end it.
    /// </summary>
    private bool m_EnrageEffectInvoked;

    [Header("Tutorial System")]
    [SerializeField] private TG_BattleTutorialUI m_BattleTutorialUI;

    [Header("Others")]
    [SerializeField] private TG_SO_Persistents m_Persistents;
    [SerializeField] private TG_SO_BattleResources m_PlayerResources;

    [Header("Debug")]
    [SerializeField] private TG_SO_BattleSceneDebugger m_BattleSceneDebuger;


    #region PROPERTIES
    public TG_IsometricCamera IsometricCamera { get { return m_IsometricCamera; } }
    public TG_IsometricCameraController IsometricCameraController { get { return m_IsometricCameraController; } private set { m_IsometricCameraController = value; } }
    public TG_EnemiesManager EnemiesManager { get { return m_EnemiesManager; } }
    public TG_SpellManager SpellManager { get { return m_SpellManager; } }
    public TG_BattlingUI BattlingUI { get { return m_BattlingUI; } private set { m_BattlingUI = value; } }
    public TG_BattleLoadingUI BattleLoadingUI { get { return m_BattleLoadingUI; } }
    public TG_BattleStartUI BattleStartUI { get { return m_BattleStartUI; } }
    public TG_BattleEndUI BattleEndUI { get { return m_BattleEndUI; } }
    public TG_BattlePauseUI BattlePauseUI { get { return m_BattlePauseUI; } }
    public TG_BattleTutorialUI BattleTutorialUI { get { return m_BattleTutorialUI; } private set { m_BattleTutorialUI = value; } }
    public TG_MapManager MapManager { get { return m_MapManager; } set { m_MapManager = value; } }
    public TG_PauseStates LastPauseState { get { return m_LastPauseState; } set { m_LastPauseState = value; } }
    public TG_PauseStates PauseState { get { return m_PauseState; } set { m_PauseState = value; } }

    #endregion


    private void Awake()
    {
        if (MyTools_GenericSingleton<TG_TimerManager>.Instance)
        {
            MyTools_GenericSingleton<TG_TimerManager>.Instance.StartBattlePlaytimeRecording();
        }

        m_CurrentState = m_InitialState;

        m_EnrageTimeCounter = m_GameParameter.ENRAGE_TIME;
        m_EnrageEffectInvoked = false;
    }

    protected override void Start()
    {
        // Both buttons play the generic click sound and then open their pause screen. Closing
        // either screen calls TogglePause(false, NONE), which can lead back to the pause menu
        // instead of resuming the battle.
        m_SettingButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_InventoryButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        m_SettingButton.onClick.AddListener(() => { TogglePause(true, TG_PauseStates.SETTING); });
        m_BattlePauseUI.SettingsUI.AssignOnSettingClose(() =>
        {
            TogglePause(false, TG_PauseStates.NONE);
        });

        m_InventoryButton.onClick.AddListener(() => { TogglePause(true, TG_PauseStates.INVENTORY); });
        m_BattlePauseUI.PlayerInventoryUI.DelegateOnQuitAction(() => 
        {
            TogglePause(false, TG_PauseStates.NONE);
        });

        // The inventory UI is initialised here, after its quit callback is assigned and before the
        // base controller's Start runs.
        m_BattlePauseUI.PlayerInventoryUI.Init();

        base.Start();
    }

    protected override void Update()
    {
        base.Update();
        
        if (m_BattleSceneDebuger.m_ActivateShortcutCheat)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                m_InsntatLose = true;
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                m_InstantWin = true;
            }

            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                DOTween.KillAll();
                MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen("TG_MainMenu", true, true);
            }
        }

        // Unpausing passes no state, so it defaults to NONE. TogglePause may still turn this into
        // a return to the pause menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (IsPaused)
            {
                TogglePause(false);
            }
            else
            {
                TogglePause(true, TG_PauseStates.PAUSED);
            }
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            m_BattlingUIVisbility = !m_BattlingUIVisbility;
            BattlingUI.SetVisibility(m_BattlingUIVisbility);
        }
    }

    public override void ChangeToState(TG_SO_State newState)
    {
        // Any state other than the remain-in-state marker replaces the current one and records the
        // previous one. A null state is stored but is not started.
        if (newState != m_RemainInState)
        {
            m_LastState = m_CurrentState;

            m_CurrentState = newState;

            if (m_CurrentState)
            {
                m_CurrentState.StartState(this);
            }
        }
    }

    /// <summary>
    /// Changes only the pause flags and the pause UI; the time scale and audio are changed by
    /// PauseBattle and ResumeBattle. Example: Escape gives (true, PAUSED), so Pause becomes PAUSED
    /// and Last becomes NONE. Opening settings gives (true, SETTING); because the battle is already
    /// paused, the UI is shown again with SETTING, Last becomes PAUSED and Pause becomes SETTING.
    /// Closing settings gives (false, NONE); because Last is PAUSED, this becomes (true, PAUSED)
    /// and shows the pause menu again.
    /// </summary>
    public void TogglePause(bool value, TG_PauseStates pauseState = TG_PauseStates.NONE)
    {
        if (m_IsometricCamera.IsCinematicCameraPlaying) { return; }

        // Requests that arrive in any other state are dropped, so pausing is possible only during
        // the battle or while it is already paused.
        var isValidState = (CurrentState == m_BattlingState || CurrentState == m_BattlePausedState);
        if (!isValidState) { return; }

        if (!value && LastPauseState == TG_PauseStates.PAUSED) 
        { 
            value = true;
            pauseState = TG_PauseStates.PAUSED;
        }

        // When a new screen is requested while already paused, the pause UI is hidden and shown
        // again with the new screen instead of a second pause starting.
        if (value && IsPaused)
        {
            BattlePauseUI.Hide();
            BattlePauseUI.Show(pauseState);
        }

        IsPaused = value;

        LastPauseState = PauseState;
        PauseState = pauseState;

        Debug.Log("Toggle Pause | value : " + value + " | state : " + pauseState);
    }

    public void PauseBattle()
    {
        // Stops scaled time at once, while the audio snapshot blends over 0.3 seconds.
        Time.timeScale = 0;
        MyTools_GenericSingleton<TG_AudioManager>.Instance.BattlePausedSnapshot.TransitionTo(0.3f);
    }

    /// <summary>
    /// Starts the 0.3-second blend to the paused audio snapshot first and waits that long in scaled
    /// time, so the game keeps running until the sound has faded.
    /// </summary>
    IEnumerator DoPauseBattle()
    {
        
        MyTools_GenericSingleton<TG_AudioManager>.Instance.BattlePausedSnapshot.TransitionTo(0.3f);
        yield return new WaitForSeconds(0.3f); 
        Time.timeScale = 0;
        Debug.Log("DO PAUSE BATTLE");
    }

    public void ResumeBattle()
    {
        Time.timeScale = 1;
        MyTools_GenericSingleton<TG_AudioManager>.Instance.InBattleSnapshot.TransitionTo(0.3f);
    }

    public void Win()
    {
        //Temporarily save battle result
        m_Persistents.battlePersistents.haveDoneBattle = true;
        m_Persistents.battlePersistents.lastBattleResult = TG_BattlePersistents.BattleResult.WIN;

        //Cache remaining base health, used for determining player base health if it wasn't destroyed when entering next level battle scene
        var playerBase = m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0];
        m_Persistents.battlePersistents.remainingBaseHealth = playerBase.GetCurrentHealth();

        m_InstantWin = false;
        m_InsntatLose = false;

        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.remainingHealth = playerBase.GetCurrentHealth();
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.villageConquered_Count = m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.VILLAGE).Count;
        }

        // The enrage effect is ended only if CountdownEnrageTimer has already run it.
        if (m_EnrageEffectInvoked)
        {
            m_GameParameter.ENRAGE_EFFECT.End();
        }
    }

    public void Lose()
    {
        //Temporarily save battle result
        m_Persistents.battlePersistents.haveDoneBattle = true;
        m_Persistents.battlePersistents.lastBattleResult = TG_BattlePersistents.BattleResult.LOSE;

        //Cache remaining base health, used for determining player base health if it wasn't destroyed when entering next level battle scene
        m_Persistents.battlePersistents.remainingBaseHealth = 0;

        m_InstantWin = false;
        m_InsntatLose = false;

        if (m_EnrageEffectInvoked)
        {
            m_GameParameter.ENRAGE_EFFECT.End();
        }
    }

    /// <summary>
    /// Applies the same generator status to every building in the enemy, player and neutral runtime
    /// sets.
    /// </summary>
    public void SetBuildingManaGenerator(bool value)
    {
        for (int i = 0; i < m_RuntimeSetsDatabase.enemyBuildingRuntimeSets.Count; i++)
        {
            m_RuntimeSetsDatabase.enemyBuildingRuntimeSets.GetObject(i).SetManaGeneratorStatus(value);
        }

        for (int i = 0; i < m_RuntimeSetsDatabase.playerBuildingRuntimeSets.Count; i++)
        {
            m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetObject(i).SetManaGeneratorStatus(value);
        }

        for (int i = 0; i < m_RuntimeSetsDatabase.neutralBuildingRuntimeSets.Count; i++)
        {
            m_RuntimeSetsDatabase.neutralBuildingRuntimeSets.GetObject(i).SetManaGeneratorStatus(value);
        }
    }

    public void SetPlayerBaseHealth()
    {
        var playerBase = m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0];

        // The debugger's health value overrides the one saved by the previous battle's Win or
        // Lose.
        if (m_BattleSceneDebuger.m_PlayerBaseHealth_DebugMode)
        {
            playerBase.SetCurrentHealth(m_BattleSceneDebuger.m_PlayerBaseHealth_Value);
        }
        else
        {
            playerBase.SetCurrentHealth(m_Persistents.battlePersistents.remainingBaseHealth);
        }

        // The bar is refreshed from the building's own current health read back after the set, not
        // from the value that was passed in.
        playerBase.BuildingUI.UpdateHealthBar(playerBase.GetCurrentHealth(), playerBase.GetMaxHealth());
    }

    public bool IsPlayerBaseDestroyed()
    {
        return m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE)[0].IsDisabled() || m_InsntatLose;
    }

    public bool IsEnemyBaseDestroyed()
    {
        return m_RuntimeSetsDatabase.enemyBuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.ENEMY_BASE)[0].IsDisabled() || m_InstantWin;
    }

    /// <summary>
    /// Lowers the counter by one frame's time on each call. In the call after it first drops to
    /// zero or below, the counter is clamped to 0 and the effect runs, and every later call returns
    /// early. Example: a counter of 0.01 with a frame time of 0.02 shows -0.01, and the next call
    /// shows 0 and runs the effect.
    /// </summary>
    public void CountdownEnrageTimer()
    {
        if (m_EnrageTimeCounter > 0)
        {
            m_EnrageTimeCounter -= Time.deltaTime;
        }
        else
        {
            if (!m_EnrageEffectInvoked)
            {
                m_EnrageTimeCounter = 0;
                m_GameParameter.ENRAGE_EFFECT.Execute();
                m_EnrageEffectInvoked = true;
            }
            else
            {
                return; //no need to continue if the enrage effect has been executed once
            }
        }

        // The timer text is updated only during the last 300 seconds; above that the enrage UI is
        // not touched.
        if (m_EnrageTimeCounter < 300f)
        {
            m_EnrageUI.UpdateEnrageTimerText(m_EnrageTimeCounter);
        }
    }
}
