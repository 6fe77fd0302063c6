/*
 * Shows one perk as an icon with its activation state, and on pointer hover builds a tooltip from
 * localized perk text, falling back to the raw data text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;

public class TG_PerkUI : MonoBehaviour, TG_ITooltipable
{
    [Header("Data")]
    [SerializeField][ReadOnly] TG_SO_PerkData m_PerkData;

    [Header("UI Components")]
    [SerializeField] Image m_PerkImage;
    [SerializeField] Text m_StackText;

    [SerializeField] TG_BattleIconNotif m_BattleIconNotif;

    public void Init(TG_SO_PerkData perkData, bool isInvoked)
    {
        m_PerkData = perkData;
        gameObject.name = perkData.PerkName;

        // With no icon on the data, the image keeps whatever sprite it had before and the notif is
        // not initialised.
        if (m_PerkData.PerkIcon)
        {
            m_PerkImage.sprite = m_PerkData.PerkIcon;
            m_BattleIconNotif.Init(m_PerkImage, isInvoked);
        }

        gameObject.SetActive(true);
    }

    public void PlayPerkActivationAnim()
    {
        m_BattleIconNotif.PlayAnim(m_PerkImage, true);
    }

    public void PlayPerkDeactivationAnim()
    {
        m_BattleIconNotif.PlayAnim(m_PerkImage, false);
    }

    #region Tooltip
    public void OnPointerEnter(PointerEventData eventData)
    {
        TG_TooltipTextContent toolTip = new TG_TooltipTextContent();

        //Title
        string title = TG_Localizer.GetPerkName(m_PerkData.PerkID, "");
        // An empty or null lookup falls back to the asset's own name. The "[?]" suffix marks text
        // that came from the fallback.
        if(title == null || title == string.Empty)
        {
            title = m_PerkData.PerkName + "[?]";
        }
        toolTip.title = title;

        //Description
        string desc = TG_Localizer.GetPerkDescription(m_PerkData.PerkID, "");
        if (desc == null || desc == string.Empty)
        {
            desc = m_PerkData.PerkDesc + "[?]";
        }
        toolTip.desc = desc;

        //Flavor
        toolTip.flavor = "";

        //Execute
        TG_TooltipManager.Instance.ShowTooltips(new TG_TooltipContent[] { toolTip });
    }

    /// <summary>
    /// Hides all tooltips, not only the one this icon opened.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        TG_TooltipManager.Instance.HideTooltips();
    }
    #endregion
}
