using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Notification animation of a relic or perk icon in battle. An invoked icon shows in full colour,
/// an idle one dimmed; activation punches the icon and brightens it, deactivation dims it again.
/// </summary>
public class TG_BattleIconNotif : MonoBehaviour
{
    [Header("Colors")]
    [SerializeField] private Color m_InvokedColor = Color.white;
    [SerializeField] private Color m_IdleColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    [Header("Tween")]
    [SerializeField] private float m_TweenTime = 0.4f;
    [SerializeField] private float m_PunchScale = 0.3f;

    private Sequence m_NotifSequence;

    /// <summary>
    /// Sets the icon's state at once, without animation. The icons are pooled, so a running
    /// animation from the previous relic is stopped first.
    /// </summary>
    public void Init(Image iconImage, bool isInvoked)
    {
        m_NotifSequence.Kill();
        iconImage.rectTransform.localScale = Vector3.one;
        iconImage.color = isInvoked ? m_InvokedColor : m_IdleColor;
    }

    public void PlayAnim(Image iconImage, bool isActivated)
    {
        // Restarts from the resting scale, so quick toggles do not leave the icon grown.
        m_NotifSequence.Kill();
        iconImage.rectTransform.localScale = Vector3.one;

        m_NotifSequence = DOTween.Sequence();
        m_NotifSequence.Append(iconImage.DOColor(isActivated ? m_InvokedColor : m_IdleColor, m_TweenTime));

        // Only activation punches; deactivation just fades to the idle colour.
        if (isActivated)
        {
            m_NotifSequence.Join(iconImage.rectTransform.DOPunchScale(Vector3.one * m_PunchScale, m_TweenTime));
        }
        m_NotifSequence.Play();
    }

    private void OnDisable()
    {
        m_NotifSequence.Kill();
    }
}
