/*
 * Settings window that edits a shared settings asset: step buttons move through quality,
 * resolution, fullscreen and language lists, sliders set music and sound effect volume, and each
 * change writes the new index or value into the asset, asks the asset to apply it, and refreshes
 * the shown label. Awake wires listeners and applies stored choices once; OnEnable redraws every
 * label from the asset each time the window opens. Closing hides the window and runs an optional
 * callback, and outside the main menu scene a second button offers a confirmed return to it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sirenix.OdinInspector;
using System;

public class TG_SettingsUI : MonoBehaviour
{
    [System.Serializable]
    public struct TG_SettingComponent
    {
        public bool m_UseSlider;
        public Text m_ValueText;
        [ShowIf("m_UseSlider", true)]
        public Slider m_Slider;
        [HideIf("m_UseSlider", true)]
        public Button m_NextButton;
        [HideIf("m_UseSlider", true)]
        public Button m_PrevButton;
        [HideInInspector]
        public int valueIndex;
    }

    [Header("Scriptable Object")]
    [SerializeField]
    private TG_SO_Settings SO_Settings;

    [Space(5)]
    [Header("Navigation")]
    [SerializeField]
    private Button m_BackButton;
    [SerializeField]
    private Button m_MainMenuButton;

    /// <summary>
    /// Single callback, replaced rather than added to by AssignOnSettingClose.
    /// </summary>
    public Action _OnSettingsClose;
    [Space(5)]
    [Header("Graphic Quality")]
    [SerializeField]
    private TG_SettingComponent m_GraphicQualitySC;

    [Header("Screen Resolution")]
    [SerializeField]
    private TG_SettingComponent m_ScreenResolutionSC;

    [Header("Fullscreen Settings")]
    [SerializeField]
    private TG_SettingComponent m_FullscreenSC;

    [Header("Music Settings")]
    [SerializeField]
    private TG_SettingComponent m_MusicSC;

    [Header("Sfx Settings")]
    [SerializeField]
    private TG_SettingComponent m_SfxSC;

    [Header("Language")]
    [SerializeField]
    private TG_SettingComponent m_LanguageSC;
    private List<TG_Languages.LanguageGroup> availableLanguageList;
    /// <summary>
    /// Position of the stored language in availableLanguageList, found by matching _LangName; it
    /// keeps its previous value if no entry matches.
    /// </summary>
    private int languageIndex;

    private void Awake()
    {
        // Listeners fire in the order added, so the click sound plays before the action on this
        // and every button below.
        m_BackButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_BackButton.onClick.AddListener(Back);

        // No return-to-menu option while already in the main menu scene, so its listeners are only
        // added elsewhere.
        if (SceneManager.GetActiveScene().name == TG_SceneNames.MAINMENU)
        {
            m_MainMenuButton.gameObject.SetActive(false);
        }
        else
        {
            m_MainMenuButton.gameObject.SetActive(true);
            m_MainMenuButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
            m_MainMenuButton.onClick.AddListener(GoToMainMenu);
        }

        m_GraphicQualitySC.m_NextButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_GraphicQualitySC.m_PrevButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        // Step buttons pass +1 or -1; the switch methods wrap the index at both ends.
        m_GraphicQualitySC.m_NextButton.onClick.AddListener(() => {
            _SwitchQuality(1);
        });
        m_GraphicQualitySC.m_PrevButton.onClick.AddListener(() => {
            _SwitchQuality(-1);
        });

        m_ScreenResolutionSC.m_NextButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_ScreenResolutionSC.m_PrevButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        m_ScreenResolutionSC.m_NextButton.onClick.AddListener(() => {
            _SwitchResolution(1);
        });
        m_ScreenResolutionSC.m_PrevButton.onClick.AddListener(() => {
            _SwitchResolution(-1);
        });

        m_FullscreenSC.m_NextButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_FullscreenSC.m_PrevButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        m_FullscreenSC.m_NextButton.onClick.AddListener(() => {
            _SwitchFullscreenMode(1);
        });
        m_FullscreenSC.m_PrevButton.onClick.AddListener(() => {
            _SwitchFullscreenMode(-1);
        });

        // Volume sliders have no click sound; their value goes straight to the setters.
        m_MusicSC.m_Slider.onValueChanged.AddListener(_AdjustMusicVolume);
        m_SfxSC.m_Slider.onValueChanged.AddListener(_AdjustSfxVolume);
        m_LanguageSC.m_NextButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        m_LanguageSC.m_PrevButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        m_LanguageSC.m_NextButton.onClick.AddListener(() => {
            _SwitchLanguage(1);
        });
        m_LanguageSC.m_PrevButton.onClick.AddListener(() => {
            _SwitchLanguage(-1);
        });

        // Finds the index of the stored language by its _LangName.
        availableLanguageList = TG_Languages.availableLanguages;

        string currentLanguage = TG_Localizer.GetTranslation($"languages/{SO_Settings.m_CurrentLanguage._LangName}", SO_Settings.m_CurrentLanguage._LangName);

        // Same lookup as in OnEnable.
        for (int l = 0; l < availableLanguageList.Count; l++)
        {
            if (SO_Settings.m_CurrentLanguage._LangName == availableLanguageList[l]._LangName)
            {
                languageIndex = l;
                break;
            }
        }

        // Setup Initial State
        _SwitchQuality(0);
        // A step of 0 keeps each stored index but still applies it through the asset and redraws
        // its label, so quality, resolution and fullscreen state match the asset when the window
        // is created.
        _SwitchResolution(0);
        _SwitchFullscreenMode(0);
    }

    /// <summary>
    /// Runs on every showing, after Awake on the first, so labels are rebuilt from the asset each
    /// time the window opens.
    /// </summary>
    private void OnEnable()
    {
        // Indexes the lists directly, so the stored indices must already be in range.
        string quality = SO_Settings.m_QualityList[SO_Settings.m_CurrentQualityIndex];

        m_GraphicQualitySC.m_ValueText.text = GetQualityNameTranslation(quality).ToUpper();

        string resolution = SO_Settings.m_ResolutionList[SO_Settings.m_CurrentResolutionIndex];

        m_ScreenResolutionSC.m_ValueText.text = resolution;

        string fullscreen = SO_Settings.m_FullscreenList[SO_Settings.m_CurrentFullscreenIndex];

        // Fullscreen entries double as translation keys under GeneralUI.
        m_FullscreenSC.m_ValueText.text = TG_Localizer.GetTranslation($"GeneralUI/{fullscreen}", "").ToUpper();

        availableLanguageList = TG_Languages.availableLanguages;

        string currentLanguage = TG_Localizer.GetTranslation($"languages/{SO_Settings.m_CurrentLanguage._LangName}", SO_Settings.m_CurrentLanguage._LangName);

        for (int l = 0; l < availableLanguageList.Count; l++)
        {
            if (SO_Settings.m_CurrentLanguage._LangName == availableLanguageList[l]._LangName)
            {
                languageIndex = l;
                break;
            }
        }

        m_LanguageSC.m_ValueText.text = currentLanguage.ToUpper();

        // Setting a slider value raises onValueChanged when it differs, which runs the volume
        // setter and writes the same value back to the asset.
        m_MusicSC.m_Slider.value = SO_Settings.m_CurrentMusicVolume;
        // Example: a stored volume of 0.456 shows as 46.
        m_MusicSC.m_ValueText.text = Mathf.RoundToInt(SO_Settings.m_CurrentMusicVolume * 100).ToString();

        m_SfxSC.m_Slider.value = SO_Settings.m_CurrentSfxVolume;
        m_SfxSC.m_ValueText.text = Mathf.RoundToInt(SO_Settings.m_CurrentSfxVolume * 100).ToString();
    }

    /// <summary>
    /// Replaces any earlier callback.
    /// </summary>
    public void AssignOnSettingClose(Action OnSettingsClose)
    {
        _OnSettingsClose = OnSettingsClose;
    }

    public void Back()
    {
        // The window hides before the callback runs, so the callback sees it inactive.
        gameObject.SetActive(false);

        if (_OnSettingsClose != null)
        {
            _OnSettingsClose();
        }
    }

    private void GoToMainMenu()
    {
        // Only the yes action is supplied here; the confirmation UI is shown and given its text
        // before the action is set.
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.SetVisibility(true);
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignContentText(TG_Localizer.GetTranslation($"GeneralUI/confirmationtext", ""));
        MyTools_GenericSingleton<TG_ConfirmationUI>.Instance.AssignYesButtonAction(() => {
            MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.MAINMENU, true, true);
        });
    }

    /// <summary>
    /// Shared wrap rule: C# % keeps the sign, so with 3 entries stepping back from 0 gives -1 % 3 =
    /// -1, which is replaced by 2; stepping forward from 2 gives 3 % 3 = 0.
    /// </summary>
    private void _SwitchQuality(int indexDirection)
    {
        // Check if the list not set for whatever reasons
        if (SO_Settings.m_QualityList.Count <= 0)
        {
            // An empty quality list is filled by the asset before the modulo, which would
            // otherwise divide by zero.
            SO_Settings.InitSettings();
        }

        SO_Settings.m_CurrentQualityIndex = (SO_Settings.m_CurrentQualityIndex + indexDirection) % SO_Settings.m_QualityList.Count;
        if (SO_Settings.m_CurrentQualityIndex < 0)
        {
            SO_Settings.m_CurrentQualityIndex = SO_Settings.m_QualityList.Count - 1;
        }

        string qualityName = SO_Settings.m_QualityList[SO_Settings.m_CurrentQualityIndex];
        string translation = GetQualityNameTranslation(qualityName);

        m_GraphicQualitySC.m_ValueText.text = translation.ToUpper();

        // UpdateGraphicQuality takes no argument, so the new index must be stored on the asset
        // first.
        SO_Settings.UpdateGraphicQuality();
    }

    private void _SwitchResolution(int indexDirection)
    {
        // Unlike quality, there is no empty-list guard here, so the resolution list must already
        // be filled.
        SO_Settings.m_CurrentResolutionIndex = (SO_Settings.m_CurrentResolutionIndex + indexDirection) % SO_Settings.m_ResolutionList.Count;
        if (SO_Settings.m_CurrentResolutionIndex < 0)
        {
            SO_Settings.m_CurrentResolutionIndex = SO_Settings.m_ResolutionList.Count - 1;
        }

        string resolution = SO_Settings.m_ResolutionList[SO_Settings.m_CurrentResolutionIndex];

        m_ScreenResolutionSC.m_ValueText.text = resolution;

        SO_Settings.UpdateScreenResolution();
    }

    private void _SwitchFullscreenMode(int indexDirection)
    {
        SO_Settings.m_CurrentFullscreenIndex = (SO_Settings.m_CurrentFullscreenIndex + indexDirection) % SO_Settings.m_FullscreenList.Count;
        if (SO_Settings.m_CurrentFullscreenIndex < 0)
        {
            SO_Settings.m_CurrentFullscreenIndex = SO_Settings.m_FullscreenList.Count - 1;
        }

        string fullscreenMode = SO_Settings.m_FullscreenList[SO_Settings.m_CurrentFullscreenIndex];

        string fullscreenModeTranslation = TG_Localizer.GetTranslation($"GeneralUI/{fullscreenMode}", "");

        m_FullscreenSC.m_ValueText.text = fullscreenModeTranslation.ToUpper();

        // Fullscreen mode is applied through the same resolution update that resolution changes
        // use.
        SO_Settings.UpdateScreenResolution();
    }

    /// <summary>
    /// Called by the slider; writes the value to the asset, then has the asset apply it.
    /// </summary>
    private void _AdjustMusicVolume(float newVolume)
    {
        SO_Settings.m_CurrentMusicVolume = newVolume;
        m_MusicSC.m_ValueText.text = Mathf.RoundToInt(newVolume * 100).ToString();
        SO_Settings.UpdateMusicVolume();
    }

    private void _AdjustSfxVolume(float newVolume)
    {
        SO_Settings.m_CurrentSfxVolume = newVolume;
        m_SfxSC.m_ValueText.text = Mathf.RoundToInt(newVolume * 100).ToString();
        SO_Settings.UpdateSfxVolume();
    }

    private void _SwitchLanguage(int indexDirection)
    {
        // Same wrap rule as _SwitchQuality, over the language list.
        languageIndex = (languageIndex + indexDirection) % availableLanguageList.Count;
        if (languageIndex < 0)
        {
            languageIndex = availableLanguageList.Count - 1;
        }

        // Language changes before the labels are fetched so the new names come from the new
        // language.
        SO_Settings.ChangeLanguage(availableLanguageList[languageIndex]);

        string currentLanguage = TG_Localizer.GetTranslation($"languages/{availableLanguageList[languageIndex]._LangName}", availableLanguageList[languageIndex]._LangName);
        
        m_LanguageSC.m_ValueText.text = currentLanguage.ToUpper();

        // Reinstantiate quality, fullscreen, or any other setting that is using dynamic string format
        // Force to change Quality.
        _SwitchQuality(0);
        // Quality and fullscreen labels are translated strings, so both are rerun with a step of 0
        // to redraw them in the new language; resolution text is not translated and is left alone.
        _SwitchFullscreenMode(0);
    }

    /// <summary>
    /// Uses activeInHierarchy, so it reports false when a parent is hidden even if this object
    /// itself is active.
    /// </summary>
    public bool IsWindowActive()
    {
        return gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Maps the five fixed quality names to translation keys; any other name returns an empty
    /// string, giving a blank label.
    /// </summary>
    public string GetQualityNameTranslation(string name)
    {
        if (name == "Very Low")
        {
            return TG_Localizer.GetTranslation($"GeneralUI/verylow", "");
        }
        if (name == "Low")
        {
            return TG_Localizer.GetTranslation($"GeneralUI/low", "");
        }
        if (name == "Medium")
        {
            return TG_Localizer.GetTranslation($"GeneralUI/medium", "");
        }
        if (name == "High")
        {
            return TG_Localizer.GetTranslation($"GeneralUI/high", "");
        }
        if (name == "Very High")
        {
            return TG_Localizer.GetTranslation($"GeneralUI/veryhigh", "");
        }

        return "";
    }
}
