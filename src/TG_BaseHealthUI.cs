/*
 * Shows a base's icon and its health as text and as a filled bar; Init sets the sprite and then
 * runs UpdateHealth, which callers can reuse on each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_BaseHealthUI : MonoBehaviour
{
    [SerializeField]
    private Image m_IconImage;
    [SerializeField]
    private Text m_HealthText;
    [SerializeField]
    private Image m_HealthBar;

    public void Init(Sprite baseSprite, float currentHealth, float maxHealth)
    {
        if(baseSprite)
        {
            m_IconImage.sprite = baseSprite;
            m_IconImage.SetNativeSize();

        }

        UpdateHealth(currentHealth, maxHealth);
    }

    public void UpdateHealth(float currentHealth, float maxHealth)
    {
        m_HealthText.text = currentHealth.ToString() + "/" + maxHealth.ToString();
        // Fill is the plain ratio, so 30 of 120 fills a quarter of the bar (0.25).
        m_HealthBar.fillAmount = currentHealth / maxHealth;

    }
}
