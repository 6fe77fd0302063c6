/*
 * Holds the references to the main menu's buttons and panels that TG_MainMenu wires up. Its own
 * Start adds the generic button sound to most buttons and connects the credits, patch notes and
 * roadmap buttons straight to their panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_MainMenuUI : MonoBehaviour
{
    [Header("Basic Controls")]
    public Button newGameButton;
    public Button settingButton;
    public Button exitButton;
    public Button creditsButton;
    public Button compendiumButton;
    public Button patchNotesButton;
    public Button roadmapButton;

    [Header("Mode Pick")]
    [Space(5)]
    public GameObject modePickGroup;
    public Button adventureModeButton;
    public Button arcadeModeButton;

    [Header("Event Editor")]
    [Space(5)]
    public Button eventEditorButton;

    [Header("Save Slot")]
    public TG_SaveSlotUI saveSlotUI;

    [Header("Settings")]
    public TG_SettingsUI settingsUI;

    [Header("Loading Screen")]
    public TG_LoadingScreen loadingScreenUI;

    [Header("Banner Text Info")]
    public TG_BannerTextInfoUI bannerTextInfoUI;

    [Header("Credits")]
    public TG_CreditUI creditUI;

    void Start()
    {
        // These sound listeners sit alongside the ones TG_MainMenu adds to the same buttons, so
        // one click runs both. The patch notes and roadmap buttons get no sound here.
        newGameButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        settingButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        exitButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        compendiumButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        creditsButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        adventureModeButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        arcadeModeButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        eventEditorButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);

        // The credits button thus both plays the generic sound and calls _ShowCredit, which
        // activates the credits panel and starts its scroll.
        creditsButton.onClick.AddListener(creditUI._ShowCredit);
        patchNotesButton.onClick.AddListener(bannerTextInfoUI.ShowPatchNotes);
        roadmapButton.onClick.AddListener(bannerTextInfoUI.ShowRoadmap);
    }
}
