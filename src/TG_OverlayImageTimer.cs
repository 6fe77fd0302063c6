/*
 * A radial countdown overlay. Init stores the duration and callbacks and clears the fill, then
 * PlayOverlayImageTimer sets the image full and drains it linearly to zero, invoking each callback
 * in order at the end.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TG_OverlayImageTimer : MonoBehaviour
{
    [SerializeField]
    private Image m_OverlayImage;
    public Image OverlayImage { get => m_OverlayImage; set => m_OverlayImage = value; }

    [SerializeField]
    private Ease m_TweenEase;

    private Action[] m_OnCompletes;

    private float m_DelayTime;

    public void Init(float delayTime, params Action[] onCompletes)
    {
        OverlayImage.fillAmount = 0;
        m_OnCompletes = onCompletes;
        m_DelayTime = delayTime;
    }

    public void PlayOverlayImageTimer()
    {
        OverlayImage.fillAmount = 1;
        Tween tweenFillAmount = OverlayImage.DOFillAmount(0, m_DelayTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            // Init must run before this; if it was called with no callbacks, params gives an empty
            // array and nothing runs.
            for (int i = 0; i < m_OnCompletes.Length; i++)
            {
                m_OnCompletes[i].Invoke();
            }
        });

        tweenFillAmount.stringId = "tweenFillAmount";

        tweenFillAmount.Play();
    }

    public void SetFillAmount(float value)
    {
        OverlayImage.fillAmount = value;
    }
}
