/*
 * Acts as the world map's main interface. It holds references to its sub-panels, wires them and
 * the command buttons to the world map singleton in Init, and updates the health and souls
 * readouts. Start attaches only click sounds, while Init attaches the actual actions, so both
 * listeners fire on each click.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TG_WorldMapUI : MonoBehaviour
{
    [SerializeField]
    private Image m_HealthBar;

    public Text healthText;
    public Text soulsText;
    [Header("Command Buttons")]
    public Button inventoryButton;

    public Button settingButton;

    [Header("User Interfaces")]
    public TG_DraftingUI draftingUI;

    public TG_ShopUI shopUI;
    public TG_PlayerInventoryUI playerInventoryUI;
    public TG_EventUI eventUI;
    public TG_UpgradePanel upgradePanel;
    public TG_SettingsUI settingUI;
    public TG_RestUI restUI;
    public TG_WorldMapRewardUI rewardUI;

    [Header("Debug")]
    public TG_WorldMapDebugPanel debugUI;

    private void Start()
    {
        inventoryButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
        settingButton.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    public void Init()
    {
        //INITIALIZE SHOP UI
        shopUI.Init();
        // The shop and inventory are given world map methods to call when they are closed.
        shopUI.DelegateOnQuitAction(MyTools_GenericSingleton<TG_WorldMap>.Instance.FinishShopping);

        //INITIALIZE INVENTORY
        playerInventoryUI.Init();
        playerInventoryUI.DelegateOnQuitAction(MyTools_GenericSingleton<TG_WorldMap>.Instance.CloseInventory);

        //Initialize Event UI
        eventUI.Init(false);

        // The settings button now has two listeners: the sound from Start and this menu opener.
        settingButton.onClick.AddListener(MyTools_GenericSingleton<TG_WorldMap>.Instance.ShowSettingMenu);
        settingUI.AssignOnSettingClose(MyTools_GenericSingleton<TG_WorldMap>.Instance.CloseSettingMenu);

        restUI.Init();

        rewardUI.Init();

        InitButtons();
    }

    public void InitButtons()
    {
        inventoryButton.onClick.AddListener(MyTools_GenericSingleton<TG_WorldMap>.Instance.OpenInventory);
    }

    public void ModifyHealthText(int health, int maxHealth)
    {
        healthText.text = health.ToString() + "/" + maxHealth.ToString();
        // The fill is the health ratio computed in floating point. For example, 30 / 40 gives
        // 0.75, tweened over 0.3 seconds with an OutBack ease, which overshoots slightly before
        // settling.
        m_HealthBar.DOFillAmount(health / (float)maxHealth, .3f).SetEase(Ease.OutBack);
    }

    public void ModifySoulsText(int souls)
    {
        soulsText.text = souls.ToString();
    }
}
