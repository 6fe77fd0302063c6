/*
 * Plays music, ambient loops and sound effects through three audio sources, and sets mixer group
 * volumes from source-style volume values. The clips come from an audio data asset, and each named
 * Play method fetches one clip from it and hands it to PlayBgm, PlayAmbient or PlaySfx. Music and
 * ambient calls do not restart a clip that is already assigned, so repeated calls during a scene
 * do not cut the track. The class is a singleton through its generic base, and other code reaches
 * it through Instance.
 */
using UnityEngine;
using UnityEngine.Audio;

public class TG_AudioManager : MyTools_GenericSingleton<TG_AudioManager>
{
    #region Defined Audio
    [Header("Audio Mixer")]
    [SerializeField]
    private AudioMixer m_AudioMixer;

    [Header("Audio Source")]
    [SerializeField]
    private AudioSource m_BgmSource;
    public AudioSource BgmSource { get => m_BgmSource; set => m_BgmSource = value; }

    [SerializeField]
    private AudioSource m_AmbientSource;
    public AudioSource AmbientSource { get => m_AmbientSource; set => m_AmbientSource = value; }

    [SerializeField]
    private AudioSource m_SfxSource;
    public AudioSource SfxSource { get => m_SfxSource; set => m_SfxSource = value; }


    [Header("Audio Snapshot")]
    [SerializeField]
    private AudioMixerSnapshot m_InBattleSnapshot;
    public AudioMixerSnapshot InBattleSnapshot { get => m_InBattleSnapshot; set => m_InBattleSnapshot = value; }

    [SerializeField]
    private AudioMixerSnapshot m_BattlePausedSnapshot;
    public AudioMixerSnapshot BattlePausedSnapshot { get => m_BattlePausedSnapshot; set => m_BattlePausedSnapshot = value; }

    [SerializeField]
    private AudioMixerSnapshot m_BattleSloMoSnapshot;
    public AudioMixerSnapshot BattleSloMoSnapshot { get => m_BattleSloMoSnapshot; set => m_BattleSloMoSnapshot = value; }

    [Header("Audio Data")]
    [SerializeField]
    private TG_SO_AudioData m_AudioData;
    #endregion

    #region Behaviour
    public override void Awake()
    {
        base.Awake();
    }

    #region Bgm And Sfx Volume
    /// <summary>
    /// Adjust audio source of bgm
    /// </summary> 
    /// <param name="volume"></param>
    public void AdjustBgmVolume(float volume)
    {
        m_AudioMixer.SetFloat("BGMVolume", GetMixerVolume(volume));
        // Ambient shares the music volume setting, so one value drives both mixer parameters.
        m_AudioMixer.SetFloat("AmbientVolume", GetMixerVolume(volume));
    }

    /// <summary>
    /// Adjust audio source of sfxx
    /// </summary>
    /// <param name="volume"></param>
    public void AdjustSfxVolume(float volume)
    {
        m_AudioMixer.SetFloat("SfxVolume", GetMixerVolume(volume));
    }

    /// <summary>
    /// Conversion float value from audio source volume to audio mixer volume
    /// </summary>
    /// <param name="audioSourceVolume"></param>
    /// <returns></returns>
    private float GetMixerVolume(float audioSourceVolume)
    {
        // Maps the volume linearly to decibels: 1 gives 1 / 0.025 − 40 = 0 dB, and 0.5 gives 20 −
        // 40 = −20 dB. Zero would give −40 dB, so it is replaced by −80 dB, the mixer's lowest
        // level, to silence the group.
        float mixerVolume = Mathf.Round((audioSourceVolume / 0.025f) - 40f);
        if(audioSourceVolume == 0)
        {
            mixerVolume = -80f;
        }    
        return mixerVolume;
    }
    #endregion

    #region Play BGM
    public void PlayBgm(AudioClip clip)
    {
        // Because the check compares against the assigned clip, asking for the track that is
        // already set does nothing, even if it was halted with StopBgm.
        if(BgmSource.clip != clip)
        {
            BgmSource.clip = clip;
            BgmSource.Play();
        }        
    }

    /// <summary>
    /// Stop bgm currently playing
    /// </summary>
    public void StopBgm()
    {
        BgmSource.Stop();
    }

    public void PlayMainMenuBgm()
    {
        var _Bgm = m_AudioData.GetMainMenuBgm();

        PlayBgm(_Bgm);
    }

    public void PlayWorldMapBgm()
    {
        var _Bgm = m_AudioData.GetWorldMapBgm();

        PlayBgm(_Bgm);
    }

    public void PlayNormalBattleBgm()
    {
        var _Bgm = m_AudioData.GetNormalBattleBgm();

        PlayBgm(_Bgm);
    }

    public void PlayEliteBattleBgm()
    {
        var _Bgm = m_AudioData.GetEliteBattleBgm();

        PlayBgm(_Bgm);
    }

    public void PlayBossBattleBgm()
    {
        var _Bgm = m_AudioData.GetBossBattleBgm();

        PlayBgm(_Bgm);
    }

    public void PlayBattleAmbient()
    {
        PlayAmbient(m_AudioData.GetAmibent());
    }

    public void PlayAmbient(AudioClip ambient)
    {
        // Same guard as PlayBgm: a clip that is already assigned is not restarted, even after
        // StopAmbient.
        if (AmbientSource.clip != ambient)
        {
            AmbientSource.clip = ambient;
            AmbientSource.Play();
        }
    }

    public void StopAmbient()
    {
        AmbientSource.Stop();
    }
    #endregion

    #region Play Sfx
    public void PlaySfx(AudioClip audioClip, bool playOneShot = true)
    {
        // A null or destroyed clip is skipped. One-shot playback layers over whatever the source
        // is playing, while the other path replaces the source clip and cuts off any sound it was
        // playing.
        if (audioClip)
        {
            if (playOneShot)
            {
                SfxSource.PlayOneShot(audioClip);
            }
            else
            {
                SfxSource.clip = audioClip;
                SfxSource.Play();
            }
        }
    }

    public void PlaySfxLoop(AudioClip audioClip)
    {
        if (audioClip)
        {
             
        }
    }


    #region UI Sfx Area
    /// <summary>
    /// These UI sounds use the non-one-shot path, so each replaces the previous UI sound on the
    /// shared source. PlayBuySfx is the exception and layers over it.
    /// </summary>
    public void PlayConfirmButton()
    {
        PlaySfx(m_AudioData.ConfirmButtonSfx, false);
    }

    public void PlayCancelButton()
    {
        PlaySfx(m_AudioData.CancelButtonSfx, false);
    }

    public void PlayGenericButton()
    {
        PlaySfx(m_AudioData.GenericButtonSfx, false);
    }

    public void PlayOpenPanel()
    {
        PlaySfx(m_AudioData.OpenPanelSfx, false);
    }

    public void PlayLevelUpSfx()
    {
        PlaySfx(m_AudioData.LevelUpSfx, false);
    }

    public void PlayDiscardSfx()
    {
        PlaySfx(m_AudioData.DiscardSfx, false);
    }

    public void PlayUpdgradeSfx()
    {
        PlaySfx(m_AudioData.UpgradeSfx, false);
    }

    public void PlayBuySfx()
    {
        PlaySfx(m_AudioData.BuySfx, true);
    }

    public void PlaySaveLoadSfx()
    {
        PlaySfx(m_AudioData.SaveLoadSfx, false);
    }

    #endregion
    #endregion
    #endregion
}
