/*
 * Fills a relic detail panel: name and description are looked up in the localizer by RelicID, and
 * the image is enabled and given RelicIcon.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_Inventory_RelicDetailUI : MonoBehaviour
{
    public Text m_NameText;
    public Text m_DescText;
    public Image m_RelicImage;

    public void AssignStats(TG_SO_RelicData relicData)
    {
        m_RelicImage.gameObject.SetActive(true);

        m_NameText.text = TG_Localizer.GetRelicName(relicData.RelicID, "");
        m_DescText.text = TG_Localizer.GetRelicDescription(relicData.RelicID, "");
        m_RelicImage.sprite = relicData.RelicIcon;
    }
}
