/*
 * Opens and closes the battle pause panel in one of its modes and tracks whether it is closed.
 * Both Show overloads count a pause for analytics when that manager exists, activate the panel,
 * clear the closed flag and play the open sound. The parameterless one opens settings, while the
 * other picks the normal, settings or inventory view. Hide turns off every sub-view and the panel
 * and sets the closed flag.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_BattlePauseUI : MonoBehaviour
{
    [SerializeField]
    private GameObject m_PausePanel;

    [SerializeField]
    private GameObject m_NormalPauseUI;

    [SerializeField]
    private TG_SettingsUI m_SettingsUI;

    [SerializeField]
    private TG_PlayerInventoryUI m_PlayerInventoryUI;

    [Header("Others")]
    [SerializeField]
    private TG_SO_BattleSceneDebugger m_BattleSceneDebuger;
    [SerializeField]
    private TG_SO_Persistents m_Persistents;

    [SerializeField]
    private TG_SO_RelicPersistents m_RelicPersistents;

    /// <summary>
    /// Starts false, so IsPauseUIClosed reads false until Hide has run once.
    /// </summary>
    private bool m_IsPauseUIClosed;
    public bool IsPauseUIClosed
    {
        get { return m_IsPauseUIClosed; }
    }

    public TG_SettingsUI SettingsUI { get => m_SettingsUI; private set => m_SettingsUI = value; }
    public TG_PlayerInventoryUI PlayerInventoryUI { get => m_PlayerInventoryUI; set => m_PlayerInventoryUI = value; }

    public void Show()
    {
        if (TG_DeltaDNAManager.Instance)
        {
            TG_DeltaDNAManager.Instance.battleAnalytics.pause_Count++;
        }

        m_PausePanel.SetActive(true);
        m_IsPauseUIClosed = false;
        
        m_SettingsUI.gameObject.SetActive(true);

        TG_AudioManager.Instance.PlayOpenPanel();
    }

    public void Show(TG_PauseStates pauseStates)
    {
        if (TG_DeltaDNAManager.Instance)
        {
            TG_DeltaDNAManager.Instance.battleAnalytics.pause_Count++;
        }

        m_PausePanel.SetActive(true);
        m_IsPauseUIClosed = false;
        TG_AudioManager.Instance.PlayOpenPanel();

        // A state outside these three cases still opens the panel without activating any sub-view.
        switch (pauseStates)
        {
            case TG_PauseStates.PAUSED:
                {
                    m_NormalPauseUI.SetActive(true);

                    break;
                }

            case TG_PauseStates.SETTING:
                {
                    SettingsUI.gameObject.SetActive(true);

                    break;
                }

            case TG_PauseStates.INVENTORY:
                {
                    // The new list is replaced in both branches by an existing list, which this
                    // method passes on without copying.
                    List<TG_SO_CardData> playerDeck = new List<TG_SO_CardData>();
                    // The debugger asset's deck takes precedence over the persisted battle deck
                    // when its debug flag is set.
                    if (m_BattleSceneDebuger.m_PlayerDeck_DebugMode)
                    {
                        playerDeck = m_BattleSceneDebuger.m_PlayerDeck_Value.CardDataList;
                    }
                    else
                    {
                        playerDeck = m_Persistents.battlePersistents.playerDeckList;
                    }

                    PlayerInventoryUI.AssignDeck(playerDeck, null);

                    List<TG_SO_RelicData> relicData = new List<TG_SO_RelicData>();
                    // Only the RelicData of each active relic is collected, in order, for the
                    // inventory view.
                    for (int i = 0; i < m_RelicPersistents.ActiveRelics.Count; i++)
                    {
                        relicData.Add(m_RelicPersistents.ActiveRelics[i].RelicData);
                    }

                    PlayerInventoryUI.AssignRelic(relicData, null);

                    // The view is shown first, then browsing starts on the deck tab.
                    PlayerInventoryUI.ShowInventoryUI();
                    PlayerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.DECK);

                    break;
                }
        }
    }

    public void Hide()
    {
        // Every sub-view is switched off whichever mode opened the panel, so the next Show
        // displays only the view it asks for.
        m_NormalPauseUI.SetActive(false);
        SettingsUI.gameObject.SetActive(false);
        PlayerInventoryUI.HideInventoryUI();

        m_PausePanel.SetActive(false);
        m_IsPauseUIClosed = true;
    }
}
