/*
 * Shows the battle start panel with its sound and hides it when OnAnimAtionCompleted runs, setting
 * the flag IsAnimationCompleted reports.
 */
using UnityEngine;

public class TG_BattleStartUI : MonoBehaviour
{
    [SerializeField]
    private GameObject m_BattleStartPanel;

    private bool m_IsAnimationCompleted;
    public bool IsAnimationCompleted
    {
        get { return m_IsAnimationCompleted; }
    }

    [SerializeField]
    private AudioClip m_StartBattleClip;

    public void Show()
    {
        m_BattleStartPanel.SetActive(true);

        // The sound is skipped when no audio manager exists.
        if(TG_AudioManager.Instance)
        {
            TG_AudioManager.Instance.PlaySfx(m_StartBattleClip);
        }


    }

    public void Hide()
    {
        m_BattleStartPanel.SetActive(false);
    }

    public void OnAnimAtionCompleted()
    {
        m_IsAnimationCompleted = true;

        Hide();
    }
}
