/*
 * Shows or hides the in-battle HUD in one call: three panels slide on their anchored Y over 0.6
 * seconds while the other parts are switched at once.
 */
using DG.Tweening;
using UnityEngine;

public class TG_BattlingUI : MonoBehaviour
{

    [SerializeField]
    private GameObject m_BattleInfoPanel;

    [SerializeField]
    private GameObject m_ResourcesPanel;

    [SerializeField]
    private GameObject m_SignpostShortcutsPanel;

    [SerializeField]
    private TG_CardAreaUI m_CardAreaUI;

    [SerializeField]
    private TG_MulliganButton m_MulliganButton;

    [SerializeField]
    private TG_PerkUIManager m_PerkUIManager;

    [SerializeField]
    private GameObject m_CinematicCamNotif;

    [SerializeField]
    private GameObject m_FooterPanel;

    [SerializeField]
    private TG_UnitUIManager m_UnitUIManager;

    [SerializeField]
    private TG_BuildingUIManager m_BuildingUIManager;

    [SerializeField]
    private TG_SignpostUIManager m_SignpostUIManager;

    /// <summary>
    /// The three panels stay active and only move, while the card area, perks, footer, mulligan
    /// button and unit, building and signpost UIs are toggled through SetActive or their own
    /// SetVisibility.
    /// </summary>
    public void SetVisibility(bool value, bool includeCinematicCamNotif = true)
    {
        if (value)
        {
            // The shown position is anchored Y 0 for all three panels.
            m_BattleInfoPanel.GetComponent<RectTransform>().DOAnchorPosY(0, 0.6f);
            m_ResourcesPanel.GetComponent<RectTransform>().DOAnchorPosY(0, 0.6f);
            m_SignpostShortcutsPanel.GetComponent<RectTransform>().DOAnchorPosY(0, 0.6f);
        }
        else
        {
            // Hiding moves the info panel to Y 200 and the resources and shortcut panels to Y
            // -200.
            m_BattleInfoPanel.GetComponent<RectTransform>().DOAnchorPosY(200, 0.6f);
            m_ResourcesPanel.GetComponent<RectTransform>().DOAnchorPosY(-200, 0.6f);
            m_SignpostShortcutsPanel.GetComponent<RectTransform>().DOAnchorPosY(-200, 0.6f);
        }

        m_CardAreaUI.SetVisibility(value);

        m_MulliganButton.gameObject.SetActive(value);

        m_PerkUIManager.SetVisibility(value);

        // The cinematic camera notice is the inverse of the HUD, shown when the HUD hides; passing
        // false leaves it as it is.
        if (includeCinematicCamNotif)
        {
            m_CinematicCamNotif.SetActive(!value);
        }
        
        m_FooterPanel.SetActive(value);

        m_UnitUIManager.SetVisibility(value);

        m_BuildingUIManager.SetVisibility(value);

        m_SignpostUIManager.SetVisibility(value);
    }
}
