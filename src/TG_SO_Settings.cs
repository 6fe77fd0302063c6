using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's options: graphic quality, resolution, window mode, music and sfx volume and
/// language. The UI writes the m_Current* values and then calls the matching Update method. The
/// values live in the asset.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_Settings", menuName = "TG_ScriptableObject/Settings")]
public class TG_SO_Settings : ScriptableObject
{
    [Header("Graphic Quality")]
    // Filled from the engine's quality level names; the index is the quality level.
    public List<string> m_QualityList = new List<string>();
    public int m_CurrentQualityIndex = 3;

    [Header("Screen Resolution")]
    // "width x height" entries, filled from the screen's supported resolutions.
    public List<string> m_ResolutionList = new List<string>();
    public int m_CurrentResolutionIndex = -1;

    [Header("Fullscreen")]
    // Each name is also the "GeneralUI/<name>" term of its label.
    public List<string> m_FullscreenList = new List<string>() { "fullscreen", "borderless", "windowed" };
    public int m_CurrentFullscreenIndex = 0;

    [Header("Volume")]
    [Range(0f, 1f)]
    public float m_CurrentMusicVolume = 0.8f;
    [Range(0f, 1f)]
    public float m_CurrentSfxVolume = 0.8f;

    [Header("Language")]
    public TG_Languages.LanguageGroup m_CurrentLanguage = new TG_Languages.LanguageGroup("English", "en");

    /// <summary>
    /// Raised after the language changes, so shown texts can be rebuilt.
    /// </summary>
    [NonSerialized]
    public Action m_ChangeLanguageCallback;

    /// <summary>
    /// Fills the option lists, brings stored indices back into range and applies every setting.
    /// Safe to call more than once.
    /// </summary>
    public void InitSettings()
    {
        m_QualityList = new List<string>(QualitySettings.names);
        m_CurrentQualityIndex = Mathf.Clamp(m_CurrentQualityIndex, 0, Mathf.Max(0, m_QualityList.Count - 1));

        m_ResolutionList = new List<string>();
        foreach (Resolution resolution in Screen.resolutions)
        {
            string entry = resolution.width + " x " + resolution.height;
            if (!m_ResolutionList.Contains(entry)) m_ResolutionList.Add(entry);
        }
        // With no stored choice the current screen size is picked, or the largest one.
        if (m_CurrentResolutionIndex < 0 || m_CurrentResolutionIndex >= m_ResolutionList.Count)
        {
            m_CurrentResolutionIndex = m_ResolutionList.IndexOf(Screen.width + " x " + Screen.height);
            if (m_CurrentResolutionIndex < 0) m_CurrentResolutionIndex = m_ResolutionList.Count - 1;
        }

        if (m_FullscreenList == null || m_FullscreenList.Count == 0)
        {
            m_FullscreenList = new List<string>() { "fullscreen", "borderless", "windowed" };
        }
        m_CurrentFullscreenIndex = Mathf.Clamp(m_CurrentFullscreenIndex, 0, m_FullscreenList.Count - 1);

        m_CurrentMusicVolume = Mathf.Clamp01(m_CurrentMusicVolume);
        m_CurrentSfxVolume = Mathf.Clamp01(m_CurrentSfxVolume);

        // An unknown or empty language falls back to the first available one.
        TG_Languages.LanguageGroup language = m_CurrentLanguage != null ? TG_Languages.GetLanguageGroup(m_CurrentLanguage._LangName) : null;
        m_CurrentLanguage = language ?? TG_Languages.availableLanguages[0];
        TG_Localizer.SetLanguage(m_CurrentLanguage);

        UpdateGraphicQuality();
        UpdateScreenResolution();
        UpdateMusicVolume();
        UpdateSfxVolume();
    }

    public void UpdateGraphicQuality()
    {
        QualitySettings.SetQualityLevel(m_CurrentQualityIndex, true);
    }

    /// <summary>
    /// Applies both the resolution and the window mode.
    /// </summary>
    public void UpdateScreenResolution()
    {
        if (m_CurrentResolutionIndex < 0 || m_CurrentResolutionIndex >= m_ResolutionList.Count) return;

        string[] size = m_ResolutionList[m_CurrentResolutionIndex].Split('x');
        int width = int.Parse(size[0].Trim());
        int height = int.Parse(size[1].Trim());
        Screen.SetResolution(width, height, GetFullScreenMode());
    }

    public void UpdateMusicVolume()
    {
        // The mixer lives on the audio manager, which may not exist yet during start-up; the value
        // is applied again by the next InitSettings.
        if (MyTools_GenericSingleton<TG_AudioManager>.Instance)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.AdjustBgmVolume(m_CurrentMusicVolume);
        }
    }

    public void UpdateSfxVolume()
    {
        if (MyTools_GenericSingleton<TG_AudioManager>.Instance)
        {
            MyTools_GenericSingleton<TG_AudioManager>.Instance.AdjustSfxVolume(m_CurrentSfxVolume);
        }
    }

    public void ChangeLanguage(TG_Languages.LanguageGroup language)
    {
        m_CurrentLanguage = language;
        TG_Localizer.SetLanguage(language);

        if (m_ChangeLanguageCallback != null)
        {
            m_ChangeLanguageCallback();
        }
    }

    private FullScreenMode GetFullScreenMode()
    {
        switch (m_FullscreenList[m_CurrentFullscreenIndex])
        {
            case "windowed":
                return FullScreenMode.Windowed;
            case "borderless":
                return FullScreenMode.FullScreenWindow;
            default:
                return FullScreenMode.ExclusiveFullScreen;
        }
    }
}
