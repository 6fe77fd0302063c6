/*
 * Shows a buff's icon with a radial overlay that fills as its time runs out and starts a blink
 * animation once near the end; Init resets it for reuse from the pool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TG_BuffIcon : MonoBehaviour
{
    [SerializeField]
    private Image m_IconImage;
    [SerializeField]
    private Image m_OverlayImage;   //Radial filled image for indicating buff's duration
    [SerializeField]
    [Range(0f, 1f)]
    private float m_DurationOffsetToBlink = 0.1f;   
    private bool m_IsBlinking;

    [SerializeField]
    private DOTweenAnimation m_BlinkingAnim;
    
    public void Init(Sprite icon)
    {
        m_IconImage.sprite = icon;
        m_IconImage.SetNativeSize();
        m_IconImage.color = UnityEngine.Color.white;
        m_OverlayImage.fillAmount = 1f;
        m_OverlayImage.gameObject.SetActive(true);

        SetIconVisibility(true);

        m_IsBlinking = false;
    }

    public void UpdateBuffDurationVfx(float current, float max)
    {
        // Example: 2 seconds left of 10 gives fill 0.8; with the default threshold 0.1, blinking
        // starts at 1 second left.
        m_OverlayImage.fillAmount = 1 - (current / max);

        #region Lv2 Blinking VFX
        if (current / max <= m_DurationOffsetToBlink && !m_IsBlinking)
        {
            // The flag lets the tween be created and played once per Init, not every frame.
            m_IsBlinking = true;
            m_BlinkingAnim.CreateTween();
            m_BlinkingAnim.DOPlay();
        }
        #endregion
    }

    public void SetIconVisibility(bool value)
    {
        gameObject.SetActive(value);

        if (value == false)
        {
            m_BlinkingAnim.DOKill();
        }
    }
}
