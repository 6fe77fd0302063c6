/*
 * Drives the rest screen, where the player picks one of four options. StartResting shows the
 * panel, increments the saved rest counter and enables the buttons. Each option acts through the
 * world map singleton and then closes the panel with FinishResting, either at once or by passing
 * FinishResting as a callback for the world map to run when the option is done. Start gives every
 * button the generic click sound, and Init separately attaches the option handlers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TG_RestUI : MonoBehaviour
{
    [Header("Navigation Buttons")]
    public Button restButton;
    public Button upgradeButton;
    public Button scavengeButton;
    public Button gainSoulsButton;

    private void Start()
    {
        // Start runs once, so each sound listener is added one time and fires alongside whatever
        // Init adds.
        restButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        upgradeButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        scavengeButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        gainSoulsButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    /// <summary>
    /// AddListener stacks, so a second call to Init would run every option twice per click.
    /// </summary>
    public void Init()
    {
        restButton.onClick.AddListener(OnRestClicked);
        upgradeButton.onClick.AddListener(OnUpgradeClicked);
        scavengeButton.onClick.AddListener(OnScavengeClicked);
        gainSoulsButton.onClick.AddListener(OnGainSoulsClicked);
    }

    public void StartResting()
    {
        gameObject.SetActive(true);
        // Counted on opening, so leaving through the back button still counts as a rest.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.RestAmount_Count++;
        EnableAllButtons();
    }

    public void FinishResting()
    {
        // The world map is notified before the panel is hidden.
        MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishResting();
        gameObject.SetActive(false);
    }

    #region Button Control
    public void EnableAllButtons()
    {
        restButton.interactable = true;
        upgradeButton.interactable = true;
        scavengeButton.interactable = true;
        gainSoulsButton.interactable = true;
    }
    /// <summary>
    /// Nothing in this class calls this.
    /// </summary>
    public void DisableAllButtons()
    {
        restButton.interactable = false;
        upgradeButton.interactable = false;
        scavengeButton.interactable = false;
        gainSoulsButton.interactable = false;
    }
    #endregion

    public void OnRestClicked()
    {
        // Rest and gain souls take effect at once and close the panel in the same click.
        MyTools_GenericSingleton<TG_WorldMap>.Instance.AddHealthRatio(true, 20);
        FinishResting();
    }

    public void OnGainSoulsClicked()
    {
        MyTools_GenericSingleton<TG_WorldMap>.Instance.AddSoulsFlatRandom(100, 200, false, false);
        FinishResting();
    }

    public void OnUpgradeClicked()
    {
        // Upgrade and scavenge leave the panel open and hand FinishResting to the world map as the
        // callback to run when the choice finishes.
        MyTools_GenericSingleton<TG_WorldMap>.Instance.LevelUpChosenCard(false, FinishResting);
    }

    public void OnScavengeClicked()
    {
        MyTools_GenericSingleton<TG_WorldMap>.Instance.GetRandomRelicByTierRewards(TG_EventPersistents.EVENTTYPE.NONE, false, true, 0, false, FinishResting);
    }

    public void OnBackButtonClicked()
    {
        FinishResting();
    }
}
