/*
 * Full-screen fade: fading in darkens a mask while music and ambient audio fade out, and fading
 * out reverses both and hides the object again. Callers yield on the coroutines to wait for the
 * one-second tween to finish.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Rensarex.FFT.LevelEditor;

public class TG_TransitionController : MonoBehaviour
{
    public Image maskImage;

    [SerializeField]
    private TG_SO_Settings m_Settings;

    public void Awake()
    {
       // Hidden until a transition starts.
       gameObject.SetActive(false);
    }

    public IEnumerator StartTransitionIn()
    {
        gameObject.SetActive(true);
        // Alpha is reset to 0 so the fade always starts from clear.
        maskImage.color = new Color(0, 0, 0, 0);

        Sequence fadeTween = DOTween.Sequence();
        // Join runs the two audio fades in parallel with the mask fade, so all three finish
        // together after 1 second.
        fadeTween
            .Append(maskImage.DOFade(1, 1))
            .Join(MyTools_GenericSingleton<TG_AudioManager>.Instance.BgmSource.DOFade(0, 1))
            .Join(MyTools_GenericSingleton<TG_AudioManager>.Instance.AmbientSource.DOFade(0, 1));

        yield return fadeTween.WaitForCompletion();
    }

    public IEnumerator StartTransitionOut()
    {
        maskImage.color = new Color(0, 0, 0, 1);
        Sequence fadeTween = DOTween.Sequence();
        fadeTween
            .Append(maskImage.DOFade(0, 1))
            .Join(MyTools_GenericSingleton<TG_AudioManager>.Instance.BgmSource.DOFade(1, 1))
            .Join(MyTools_GenericSingleton<TG_AudioManager>.Instance.AmbientSource.DOFade(1, 1));

        yield return fadeTween.WaitForCompletion();

        // Deactivated only after the fade completes.
        gameObject.SetActive(false);
    }
}
