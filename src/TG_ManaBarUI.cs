/*
 * Tints the bar image with one of two inspector colours, the active one when SetStatus gets true
 * and the other when it gets false.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Obsolete]
public class TG_ManaBarUI : MonoBehaviour
{
    [SerializeField]
    private Image m_BarImage;

    [SerializeField]
    private Color m_ActiveColor;

    [SerializeField]
    private Color m_NonActiveColor;

    /// <summary>
    /// true = ativate, false = deactivate
    /// </summary>
    /// <param name="value"></param>
    public void SetStatus(bool value)
    {
        if (value)
        {
            m_BarImage.color = m_ActiveColor;
        }
        else
        {
            m_BarImage.color = m_NonActiveColor;
        }
    }
}
