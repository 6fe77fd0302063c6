using System;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Card flight marks of the hand and the drafting screens: a pooled mark flies between two points
/// (deck to hand, hand to a pile) or bursts in place on a drafted card, scaling as it goes.
/// </summary>
public class TG_CardDraftingVfx : MonoBehaviour
{
    [Header("Vfx")]
    [AssetsOnly][SerializeField] private GameObject m_VfxPrefab;
    [SerializeField] private int m_PoolAmount = 5;

    [Header("Tween")]
    [SerializeField] private float m_MoveDuration = 0.5f;
    [SerializeField] private float m_BurstDuration = 0.5f;

    private TG_ObjectPooler m_VfxPooler = new TG_ObjectPooler();
    public TG_ObjectPooler VfxPooler => m_VfxPooler;

    private void Awake()
    {
        // The pool grows by one whenever every mark is in flight.
        m_VfxPooler.PoolObject(m_VfxPrefab, transform, m_PoolAmount);
    }

    /// <summary>
    /// A flight at the default length; a speed multiplier of 2 takes half as long. onComplete runs
    /// when the mark lands, as the hand shows a drawn card only then.
    /// </summary>
    public void PlayDraftCardVfx(Vector3 startPos, Vector3 endPos, Vector3 startScale, Vector3 endScale, float speedMultiplier, Action onComplete)
    {
        float duration = m_MoveDuration / speedMultiplier;
        PlayVfx(startPos, endPos, startScale, endScale, duration, duration, onComplete);
    }

    /// <summary>
    /// A flight with its own lengths: the mark reaches endPos after moveDuration and keeps scaling
    /// until scaleDuration, so with a shorter move it lands on the pile and then vanishes.
    /// </summary>
    public void PlayDraftCardVfx(Vector3 startPos, Vector3 endPos, Vector3 startScale, Vector3 endScale, float moveDuration, float scaleDuration)
    {
        PlayVfx(startPos, endPos, startScale, endScale, moveDuration, scaleDuration, null);
    }

    /// <summary>
    /// A burst that stays at position and scales from startScale to endScale.
    /// </summary>
    public void PlayDraftCardVfx(Vector3 position, Vector3 startScale, Vector3 endScale, float speedMultiplier, Action onComplete = null)
    {
        float duration = m_BurstDuration / speedMultiplier;
        PlayVfx(position, position, startScale, endScale, duration, duration, onComplete);
    }

    private void PlayVfx(Vector3 startPos, Vector3 endPos, Vector3 startScale, Vector3 endScale, float moveDuration, float scaleDuration, Action onComplete)
    {
        GameObject vfx = m_VfxPooler.GetPooledObject();
        vfx.SetActive(true);
        vfx.transform.position = startPos;
        vfx.transform.localScale = startScale;

        Sequence seq = DOTween.Sequence();
        seq.Append(vfx.transform.DOMove(endPos, moveDuration));
        seq.Join(vfx.transform.DOScale(endScale, scaleDuration));
        seq.OnComplete(() =>
        {
            // The mark goes back to the pool before the callback, which may start another flight.
            vfx.SetActive(false);
            onComplete?.Invoke();
        });
        seq.SetAutoKill();
        seq.Play();
    }
}
