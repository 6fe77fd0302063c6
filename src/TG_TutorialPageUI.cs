/*
 * Fills one tutorial page with an image and localized text and slides it in or out horizontally by
 * its own width. ChangeContent falls back to the data's raw text when no translation comes back,
 * and SetPageVisibility either animates with a DOTween sequence or jumps straight to the origin
 * and toggles the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TG_TutorialPageUI : MonoBehaviour
{
    //Info
    [SerializeField]
    private Image m_TutorialImage;
    [SerializeField]
    private Text m_TutorialText;

    //Others
    private float m_Width;

    private void Awake()
    {
        // The width is measured again in SetPageVisibility if it is still zero, as on a page whose
        // Awake has not yet run.
        m_Width = GetComponent<RectTransform>().sizeDelta.x;
    }

    public void ChangeContent(TG_BattleTutorialData data)
    {
        m_TutorialImage.sprite = data.m_TutorialSprite;

        string xID = TG_Localizer.GetTranslation(data.m_LocalizationID, "");
        if (xID == null || xID == "" || xID == string.Empty)
        {
            xID = data.m_TutorialText;
        }

        m_TutorialText.text = xID;
    }

    public void SetPageVisibility(bool visible, int pageDirection, bool animate = true)
    {
        if (m_Width == 0)
        {
            m_Width = GetComponent<RectTransform>().sizeDelta.x;
        }

        if (animate)
        {
            Sequence s = DOTween.Sequence();

            if (visible)
            {
                // A positive direction brings the page in from the right at plus width, other
                // values from the left; the zero-length move places it before it is activated.
                if (pageDirection > 0)
                {
                    s.Append(transform.DOLocalMoveX(m_Width, 0));
                    s.AppendCallback(() => { gameObject.SetActive(true); });
                    s.Append(transform.DOLocalMoveX(0, 0.3f));
                }
                else
                {
                    s.Append(transform.DOLocalMoveX(-m_Width, 0));
                    s.AppendCallback(() => { gameObject.SetActive(true); });
                    s.Append(transform.DOLocalMoveX(0, 0.3f));
                }
            }
            else
            {
                if (pageDirection > 0)
                {
                    // Leaving with a positive direction goes to minus width, opposite to where
                    // entering pages start, so outgoing and incoming pages move the same way.
                    s.Append(transform.DOLocalMoveX(-m_Width, 0.3f));
                    s.AppendCallback(() => { gameObject.SetActive(false); });
                }
                else
                {
                    s.Append(transform.DOLocalMoveX(m_Width, 0.3f));
                    s.AppendCallback(() => { gameObject.SetActive(false); });
                }
            }

            s.Play();
        }
        else
        {
            // Without animation the page is reset to its local origin, whatever the direction.
            transform.localPosition = Vector3.zero;

            gameObject.SetActive(visible);
        }
    }
}
