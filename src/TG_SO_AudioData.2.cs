/*
 * Holds the game's audio clips as one editable asset: lists of interchangeable music clips for
 * each screen or battle type, a list of battle ambience clips, and single clips for interface
 * sounds. Each Get method returns one clip picked at random from its list, so adding a clip to a
 * list makes it a candidate for that context. The single sound clips are exposed through
 * properties that can be read or replaced at run time.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Makes the asset creatable from the Unity Create menu under Data/Audio, with the given default
/// file name.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_AudioData", menuName = "Data/Audio")]

public class TG_SO_AudioData : ScriptableObject
{
    #region "BGM"

    /// <summary>
    /// Each list holds alternative clips for one context, and only one of them is returned per
    /// call. Every list that is read must hold at least one clip.
    /// </summary>
    [Header("BGM")]
    [SerializeField]
    private List<AudioClip> m_MainMenuBgms;

    [SerializeField]
    private List<AudioClip> m_WorldMapBgms;

    [SerializeField]
    private List<AudioClip> m_IntroCutsceneBgms;

    [SerializeField]
    private List<AudioClip> m_NormalBattleIntros;
    [SerializeField]
    private List<AudioClip> m_EliteBattleIntros;

    [SerializeField]
    private List<AudioClip> m_NormalBattleBgms;

    [SerializeField]
    private List<AudioClip> m_EliteBattleBgms;

    [SerializeField]
    private List<AudioClip> m_BossBattleBgms;

    #endregion

    #region "Ambient"

    /// <summary>
    /// Used by GetAmibent in the same way as the music lists.
    /// </summary>
    [Header("Ambient")]
    [SerializeField]
    private List<AudioClip> m_BattleAmbient;

    #endregion

    #region "General SFX"

    /// <summary>
    /// The sound effects are single clips rather than lists, so the same clip plays every time. In
    /// the Editor, a setter called at run time changes the asset itself.
    /// </summary>
    [Header("General SFX")]
    [SerializeField]
    private AudioClip m_GenericButtonSfx;

    public AudioClip GenericButtonSfx
    {
        get => m_GenericButtonSfx;
        set => m_GenericButtonSfx = value;
    }

    [SerializeField]
    private AudioClip m_ConfirmButtonSfx;

    public AudioClip ConfirmButtonSfx
    {
        get => m_ConfirmButtonSfx;
        set => m_ConfirmButtonSfx = value;
    }

    [SerializeField]
    private AudioClip m_CancelButtonSfx;

    public AudioClip CancelButtonSfx
    {
        get => m_CancelButtonSfx;
        set => m_CancelButtonSfx = value;
    }

    [SerializeField]
    private AudioClip m_OpenPanelSfx;

    public AudioClip OpenPanelSfx
    {
        get => m_OpenPanelSfx;
        set => m_OpenPanelSfx = value;
    }

    [SerializeField]
    private AudioClip m_LevelUpSfx;

    public AudioClip LevelUpSfx
    {
        get => m_LevelUpSfx;
        set => m_LevelUpSfx = value;
    }

    [SerializeField]
    private AudioClip m_DiscardSfx;

    public AudioClip DiscardSfx
    {
        get => m_DiscardSfx;
        set => m_DiscardSfx = value;
    }

    [SerializeField]
    private AudioClip m_UpgradeSfx;

    public AudioClip UpgradeSfx
    {
        get => m_UpgradeSfx;
        set => m_UpgradeSfx = value;
    }

    [SerializeField]
    private AudioClip m_BuySfx;

    public AudioClip BuySfx
    {
        get => m_BuySfx;
        set => m_BuySfx = value;
    }

    [SerializeField]
    private AudioClip m_SaveLoadSfx;

    public AudioClip SaveLoadSfx
    {
        get => m_SaveLoadSfx;
        set => m_SaveLoadSfx = value;
    }
    
    [SerializeField]
    private AudioClip m_SlowMoSfx;
    
    public AudioClip SlowMoSfx
    {
        get => m_SlowMoSfx;
        set => m_SlowMoSfx = value;
    }
    
    
    [SerializeField]
    private AudioClip m_SlowMoRevSfx;
    
    public AudioClip SlowMoRevSfx
    {
        get => m_SlowMoRevSfx;
        set => m_SlowMoRevSfx = value;
    }
    #endregion


    public AudioClip GetMainMenuBgm()
    {
        // Unity's integer Random.Range excludes its upper bound, so a list of 3 clips yields an
        // index of 0, 1 or 2 with equal chance. An empty list gives Range(0, 0), which returns 0,
        // and the indexer then throws.
        return m_MainMenuBgms[Random.Range(0, m_MainMenuBgms.Count)];
    }

    public AudioClip GetWorldMapBgm()
    {
        return m_WorldMapBgms[Random.Range(0, m_WorldMapBgms.Count)];
    }

    public AudioClip GetIntroCutsceneBgm()
    {
        return m_IntroCutsceneBgms[Random.Range(0, m_IntroCutsceneBgms.Count)];
    }

    public AudioClip GetNormalBattleIntro()
    {
        return m_NormalBattleIntros[Random.Range(0, m_NormalBattleIntros.Count)];
    }

    public AudioClip GetEliteBattleIntro()
    {
        return m_EliteBattleIntros[Random.Range(0, m_EliteBattleIntros.Count)];
    }

    public AudioClip GetNormalBattleBgm()
    {
        return m_NormalBattleBgms[Random.Range(0, m_NormalBattleBgms.Count)];
    }

    public AudioClip GetEliteBattleBgm()
    {
        return m_EliteBattleBgms[Random.Range(0, m_EliteBattleBgms.Count)];
    }

    public AudioClip GetBossBattleBgm()
    {
        return m_BossBattleBgms[Random.Range(0, m_BossBattleBgms.Count)];
    }

    /// <summary>
    /// Same uniform pick as the music getters, over the battle ambience list.
    /// </summary>
    public AudioClip GetAmibent()
    {
        return m_BattleAmbient[UnityEngine.Random.Range(0, m_BattleAmbient.Count)];
    }

}
