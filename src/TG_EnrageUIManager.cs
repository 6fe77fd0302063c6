/*
 * Shows a countdown value as whole seconds and shows this object if it is hidden. The first time
 * the value reaches zero or below, it turns on the overlay and starts an endless red colour tween
 * that fades back and forth on the timer text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
public class TG_EnrageUIManager : MonoBehaviour
{
    [SerializeField]
    private Text m_TimerText;

    [SerializeField]
    private Text m_TimerNotifText;

    [SerializeField]
    private GameObject m_EnrageOverlay;

    private bool m_Enraging;


    public void UpdateEnrageTimerText(float value)
    {
        if(this.gameObject.activeInHierarchy == false)
        {
            this.gameObject.SetActive(true);
        }

        var roundedVal = string.Format("{0:0}", value);

        m_TimerText.text = roundedVal;

        if(value <= 0 && m_Enraging == false)
        {
            // The flag keeps the tween and overlay to a single start, because updates at or below
            // zero keep arriving after the first one.
            m_Enraging = true;
            m_TimerText.DOColor(Color.red, 0.5f).SetLoops(-1, LoopType.Yoyo);
            m_EnrageOverlay.SetActive(true);
        }
    }
}
