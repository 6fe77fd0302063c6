/*
 * Fills a pooled text tooltip with a title, a description and an optional flavor line, then
 * activates it; it stays transparent until the base class fades it in.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_TooltipTextUI : TG_TooltipUI
{
    [SerializeField] Text m_TitleText;
    [SerializeField] Text m_DescText;
    [SerializeField] Text m_FlavorText;

    public void Show(TG_TooltipTextContent tooltipContent)
    {
        // Activating first runs OnEnable in TG_TooltipUI, which resets alpha to 0.
        gameObject.SetActive(true);

        m_TitleText.text = tooltipContent.title;
        m_DescText.text = tooltipContent.desc;
        if (tooltipContent.flavor == "")
        {
            m_FlavorText.gameObject.SetActive(false);
        }
        else
        {
            m_FlavorText.gameObject.SetActive(true);
            m_FlavorText.text = tooltipContent.flavor;
        }
    }
}
