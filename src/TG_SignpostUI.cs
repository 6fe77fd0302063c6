/*
 * Drives a signpost's overlay timer. Showing the timer hides the pointer image, and the extra
 * callback given to the timer turns the pointer back on.
 */
using UnityEngine;

public class TG_SignpostUI : TG_WorldObjectUI
{
    [SerializeField] TG_OverlayImageTimer m_TimerImage;
    [SerializeField] GameObject m_PointerImage;

    public void Init(float delayTimer, System.Action onTimerComplete)
    {
        m_TimerImage.Init(delayTimer, onTimerComplete, () =>
        {
            m_PointerImage.gameObject.SetActive(true);
        });
    }

    public void ShowTimer()
    {
        m_PointerImage.gameObject.SetActive(false);
        m_TimerImage.PlayOverlayImageTimer();
    }
}
