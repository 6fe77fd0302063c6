/*
 * Shows the battle result screen and leads back to the world map. Show records the result for
 * analytics only when the analytics singleton exists, then reveals the panel, picks the win or
 * lose image and plays the matching clip. The map button, wired in Awake, runs GoTopMap to leave
 * the battle.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Rensarex.FFT.LevelEditor;

public class TG_BattleEndUI : MonoBehaviour
{
    [SerializeField]
    private GameObject m_BattleEndPanel;

    [SerializeField]
    private GameObject m_YouWinImage;
    [SerializeField]
    private GameObject m_YouLoseImage;

    [SerializeField]
    private Button m_MapButton;

    //Audio
    [SerializeField]
    private AudioClip m_WinClip;
    [SerializeField]
    private AudioClip m_LoseClip;

    private void Awake()
    {
        m_MapButton.onClick.AddListener(GoTopMap);
    }

    public void Show(bool isPlayerWin)
    {
        if (TG_DeltaDNAManager.Instance)
        {
            // Stopping playtime recording sits inside the analytics check, so it happens only when
            // that manager exists.
            TG_TimerManager.Instance.StopBattlePlaytimeRecording();

            if (isPlayerWin)
            {
                TG_DeltaDNAManager.Instance.battleAnalytics.battleResult = TG_BattlePersistents.BattleResult.WIN;
            }
            else
            {
                TG_DeltaDNAManager.Instance.battleAnalytics.battleResult = TG_BattlePersistents.BattleResult.LOSE;
            }
        }

        m_BattleEndPanel.SetActive(true);

        if (isPlayerWin)
        {
            m_YouWinImage.SetActive(true);
            m_YouLoseImage.SetActive(false);

            TG_AudioManager.Instance.PlaySfx(m_WinClip);
        }
        else
        {
            m_YouWinImage.SetActive(false);
            m_YouLoseImage.SetActive(true);

            TG_AudioManager.Instance.PlaySfx(m_LoseClip);
        }
    }

    private void GoTopMap()
    {
        //Disable Button
        m_MapButton.interactable = false;

        // Kills every active DOTween tween before the screen change, including tweens on objects
        // outside this panel.
        DOTween.KillAll();

        TG_ChangeScreen.Instance.ChangeScreen(TG_SceneNames.WORLDMAP);

        //SFX
        TG_AudioManager.Instance.PlayGenericButton();

        TG_AudioManager.Instance.StopAmbient();

        TG_PropsDataLoader.UnloadPropsData();
    }
}
