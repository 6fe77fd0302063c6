/*
 * Debug panel whose buttons grant 1000 souls or 1000 health to the save data held by the save
 * container singleton, then push the new totals into the world map UI text so the display matches.
 */
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.UI;

public class CheatManager : MonoBehaviour
{
    public GameObject DebugMenu;
    public Button Add1000SoulsButton;
    public Button Add1000HealthButton;
    public Button CloseButton;

    /// <summary>
    /// Listeners are wired here, so all three button fields must be assigned before the object
    /// wakes.
    /// </summary>
    public void Awake()
    {
        Add1000SoulsButton.onClick.AddListener(Add1000Souls);
        Add1000HealthButton.onClick.AddListener(Add1000Health);
        CloseButton.onClick.AddListener(HideDebugMenu);
    }

    public void ShowDebugMenu()
    {
        DebugMenu.gameObject.SetActive(true);
    }

    public void Add1000Souls()
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(1000);
        // Reads Souls back after adding rather than computing it, so whatever AddSouls does with
        // the amount is what gets shown.
        MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
    }

    public void Add1000Health()
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddHealth(1000);
        MyTools_GenericSingleton<TG_WorldMap>.Instance.worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    public void HideDebugMenu()
    {
        DebugMenu.gameObject.SetActive(false);
    }
}
