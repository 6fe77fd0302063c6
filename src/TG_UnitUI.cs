/*
 * World-space UI for a unit: a health bar with fill image and text whose sprite depends on
 * allegiance, and a buff UI manager exposed to other code.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TG_UnitUI : TG_WorldObjectUI
{
    [Header("Healthbar UI")]
    [SerializeField] Transform m_HealthBarHolder;
    [SerializeField] Image m_healthImage;
    [SerializeField] TextMeshProUGUI m_HealthText;
    [SerializeField] Sprite m_PlayerHpSprite;
    [SerializeField] Sprite m_EnemyHpSprite;
    [SerializeField] Sprite m_OtherHpSprite;

    [Header("Buff")]
    [SerializeField] TG_BuffUIManager m_BuffUIManager;
    public TG_BuffUIManager BuffUIManager => m_BuffUIManager;

    public void ShowHealthBarVisibility(bool value)
    {
        m_HealthBarHolder.gameObject.SetActive(value);
    }

    /// <summary>
    /// Negative current is clamped to 0 before both fill and text; e.g. 30 of 120 gives fill 0.25
    /// and text "30/120", while -5 of 120 shows "0/120".
    /// </summary>
    public void UpdateHealthBar(float current, float max)
    {
        current = Mathf.Max(0, current);
        float hpPerc = (current / max);
        m_healthImage.fillAmount = hpPerc;

        m_HealthText.text = current + "/" + max;
    }

    public void SetHealtBarImageBasedOnAllegiance(TG_Allegiance allegiance)
    {
        // PLAYER and ENEMY get their own sprites; every other allegiance uses m_OtherHpSprite.
        switch (allegiance)
        {
            case TG_Allegiance.PLAYER:
                m_healthImage.sprite = m_PlayerHpSprite;
                break;
            case TG_Allegiance.ENEMY:
                m_healthImage.sprite = m_EnemyHpSprite;
                break;
            default:
                m_healthImage.sprite = m_OtherHpSprite;
                break;
        }
    }
}
