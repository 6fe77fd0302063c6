/*
 * Shows a loading panel and hides it 0.15 seconds after OnAnimAtionCompleted, which also sets the
 * flag that IsLoadingCompleted reports to callers that poll it.
 */
using DG.Tweening;
using UnityEngine;

public class TG_BattleLoadingUI : MonoBehaviour
{
    [SerializeField]
    private GameObject m_LoadingPanel;

    private bool m_IsLoadingCompleted;
    public bool IsLoadingCompleted
    {
        get { return m_IsLoadingCompleted; }
    }

    public void Show()
    {
        m_LoadingPanel.SetActive(true);
    }

    public void Hide()
    {
        DOVirtual.DelayedCall(0.15f, () =>
        {
            // The Unity null check skips the hide if this object was destroyed during the delay.
            if (gameObject)
            {
                m_LoadingPanel.SetActive(false);
            }
        }).SetAutoKill();
    }

    public void OnAnimAtionCompleted()
    {
        m_IsLoadingCompleted = true;

        Hide();
    }
}
