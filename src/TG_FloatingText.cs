/*
 * Animates a pooled text popup. Init shows the object, sets the text, restores full opacity and
 * places it at a random X within a range at a fixed Y. A DOTween sequence then moves it to a
 * random end Y over the float duration, fades it out over 0.3 seconds and deactivates the object
 * when done.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class TG_FloatingText : MonoBehaviour
{
    [SerializeField]
    private RectTransform m_MyRectTransform;

    [SerializeField]
    private CanvasGroup m_CanvasGroup;

    [SerializeField]
    private TextMeshProUGUI m_Text;

    [SerializeField]
    private TG_MinMax m_StartPosX = new TG_MinMax(-30, 0);
    private float m_ChoosenStartPosX;

    [SerializeField]
    private float m_StartPosY = 0;

    [SerializeField]
    private TG_MinMax m_EndPosY = new TG_MinMax(20, 30);
    private float m_EndChoosenPosY;

    [SerializeField]
    private float m_FloatDuration = 60;

    private void Awake()
    {
        // Replaces any serialized reference with this object's own RectTransform.
        m_MyRectTransform = GetComponent<RectTransform>();
    }

    public void Init(string content)
    {
        gameObject.SetActive(true);

        m_Text.text = content;

        // A zero-duration fade sets alpha back to 1, so a reused instance that faded out earlier
        // is visible again.
        m_CanvasGroup.DOFade(1, 0);

        m_ChoosenStartPosX = m_StartPosX.GetRandomValue();
        Vector3 tempAnchoredPos = new Vector3(m_ChoosenStartPosX, m_StartPosY, 0);
        m_MyRectTransform.anchoredPosition3D = tempAnchoredPos;

        m_EndChoosenPosY = m_EndPosY.GetRandomValue();

        Sequence mySequence = DOTween.Sequence();
        mySequence.stringId = "TG_FloatingText";
        mySequence.SetAutoKill(true);
        mySequence.Append(m_MyRectTransform.DOAnchorPosY(m_EndChoosenPosY, m_FloatDuration));
        mySequence.Append(m_CanvasGroup.DOFade(0, 0.3f));
        mySequence.OnUpdate(() =>
        {
            if (gameObject.activeInHierarchy == false)
            {
                gameObject.SetActive(false);
                mySequence.Kill(false);
            }
        });
        mySequence.OnComplete(() =>
        {
            gameObject.SetActive(false);
        });

        mySequence.Play();
    }
}
