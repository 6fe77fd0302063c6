/*
 * Draws a building's world-space health bar, icon and capture notice. The bar and icon sprites are
 * chosen by allegiance, and the fill shows current health as a fraction of max.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_BuildingUI : TG_WorldObjectUI
{
    [Header("Healthbar UI")]
    [SerializeField] private Image m_HealthImage;
    [SerializeField] private Sprite m_PlayerHpSprite;
    [SerializeField] private Sprite m_EnemyHpSprite;
    [SerializeField] private Sprite m_OtherHpSprite;
    [Header("Healthbar UI")]
    [SerializeField] private Image m_IconImage;
    [SerializeField] private Sprite m_PlayerIconSprite;
    [SerializeField] private Sprite m_EnemyIconSprite;
    [SerializeField] private Sprite m_OtherIconSprite;

    [Header("Notif UI")]
    [SerializeField] private GameObject m_NotifGo;

    [Header("Text Spawner")]
    [SerializeField] private TG_TextSpawner m_TextSpawner;
    public TG_TextSpawner TextSpawner { get => m_TextSpawner; set => m_TextSpawner = value; }

    /// <summary>
    /// Any allegiance other than PLAYER or ENEMY falls to the Other sprites.
    /// </summary>
    public void SetHealtBarImageBasedOnAllegiance(TG_Allegiance allegiance)
    {
        switch (allegiance)
        {
            case TG_Allegiance.PLAYER:
                m_HealthImage.sprite = m_PlayerHpSprite;
                m_IconImage.sprite = m_PlayerIconSprite;
                break;
            case TG_Allegiance.ENEMY:
                m_HealthImage.sprite = m_EnemyHpSprite;
                m_IconImage.sprite = m_EnemyIconSprite;
                break;
            default:
                m_HealthImage.sprite = m_OtherHpSprite;
                m_IconImage.sprite = m_OtherIconSprite;
                break;
        }
    }

    //Healthbar
    public void UpdateHealthBar(float current, float max)
    {
        current = Mathf.Max(0, current);
        // For example, 30 health of 120 gives a fill of 0.25. A negative current is clamped to 0
        // first, so it hides the bar instead of giving a negative fill.
        float fillAmount = current / max;

        if (fillAmount <= 0)
        {
            // At zero health the whole bar parent is hidden rather than drawn empty. A later call
            // with health above zero shows it again.
            m_HealthImage.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            m_HealthImage.transform.parent.gameObject.SetActive(true);
            m_HealthImage.fillAmount = fillAmount;
        }
    }

    /// <summary>
    /// The icon is set to the player sprite whether the notice is being shown or hidden.
    /// </summary>
    public void SetCaptureNotifVisibility(bool value)
    {
        m_NotifGo.SetActive(value);
        m_IconImage.sprite = m_PlayerIconSprite;
    }
}
