/*
 * Base for tooltip panels that controls their visibility through a CanvasGroup: alpha drops to 0
 * whenever the object is enabled or disabled, and FadeIn sets it to 1 at the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class TG_TooltipUI : MonoBehaviour
{
    [SerializeField] CanvasGroup m_CanvasGroup;

    Coroutine fadeInCoroutine;

    void OnEnable()
    {
        m_CanvasGroup.alpha = 0f;
    }

    void OnDisable()
    {
        m_CanvasGroup.alpha = 0f;
    }

    public void FadeIn()
    {
        // Stops any pending fade so repeated calls never stack coroutines.
        if (fadeInCoroutine != null)
        {
            StopCoroutine(fadeInCoroutine);
        }
        fadeInCoroutine = StartCoroutine(DoFadeIn());
    }
    IEnumerator DoFadeIn()
    {
        yield return new WaitForEndOfFrame();

        m_CanvasGroup.alpha = 1f;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
