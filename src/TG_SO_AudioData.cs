/*
 * Holds the clips the audio manager plays, as an asset created from the asset menu. Each clip is a
 * serialized private field with a read-only accessor: getter methods for music and ambient,
 * properties for sound effects. Other code can read the clips but cannot replace them at runtime.
 */
using UnityEngine;

/// <summary>
/// Will be used to store all possible audio data
/// </summary>
[CreateAssetMenu(fileName = "TG_AudioData", menuName = "TG_ScriptableObject/TG_AudioData")]
public class TG_SO_AudioData : ScriptableObject
{
    /// <summary>
    /// A field left empty returns null. The manager's PlaySfx skips null clips, but the music and
    /// ambient paths assign the clip to the source as given.
    /// </summary>
    [Header("Bgm")]
    [SerializeField]
    private AudioClip m_MainMenuBgm;
    public AudioClip GetMainMenuBgm() { return m_MainMenuBgm; }

    [SerializeField] 
    private AudioClip m_WorldMapBgm;
    public AudioClip GetWorldMapBgm() { return m_WorldMapBgm; }

    [SerializeField]
    private AudioClip m_NormalBattleBgm;
    public AudioClip GetNormalBattleBgm() { return m_NormalBattleBgm; }

    [SerializeField]
    private AudioClip m_EliteBattleBgm;
    public AudioClip GetEliteBattleBgm() { return m_EliteBattleBgm; }

    [SerializeField]
    private AudioClip m_BossBattleBgm;
    public AudioClip GetBossBattleBgm() { return m_BossBattleBgm; }

    [Header("Ambient")]
    [SerializeField]
    private AudioClip m_Amibent;
    public AudioClip GetAmibent() { return m_Amibent; }

    /// <summary>
    /// Each clip in this group is played by a matching UI method in the audio manager. Projectile
    /// sounds come from clips held on the projectile instead.
    /// </summary>
    [Header("Sfx")]
    [SerializeField]
    private AudioClip m_ConfirmButtonSfx;
    public AudioClip ConfirmButtonSfx { get => m_ConfirmButtonSfx; }

    [SerializeField]
    private AudioClip m_CancelButtonSfx;
    public AudioClip CancelButtonSfx { get => m_CancelButtonSfx; }

    [SerializeField]
    private AudioClip m_GenericButtonSfx;
    public AudioClip GenericButtonSfx { get => m_GenericButtonSfx; }

    [SerializeField]
    private AudioClip m_OpenPanelSfx;
    public AudioClip OpenPanelSfx { get => m_OpenPanelSfx; }

    [SerializeField]
    private AudioClip m_LevelUpSfx;
    public AudioClip LevelUpSfx { get => m_LevelUpSfx; }

    [SerializeField]
    private AudioClip m_DiscardSfx;
    public AudioClip DiscardSfx { get => m_DiscardSfx; }

    [SerializeField]
    private AudioClip m_UpgradeSfx;
    public AudioClip UpgradeSfx { get => m_UpgradeSfx; }

    [SerializeField]
    private AudioClip m_BuySfx;
    public AudioClip BuySfx { get => m_BuySfx; }

    [SerializeField]
    private AudioClip m_SaveLoadSfx;
    public AudioClip SaveLoadSfx { get => m_SaveLoadSfx; }
}
