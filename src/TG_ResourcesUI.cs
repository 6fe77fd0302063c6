/*
 * Shows mana from a battle resources asset as "current/max" text and a fill bar, polling the asset
 * in FixedUpdate and redrawing only when either value has changed since the last redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_ResourcesUI : MonoBehaviour
{
    [SerializeField]
    private TG_SO_BattleResources m_BattleResources;

    [Header("Mana Properties")]
    [SerializeField]
    private Text m_ManaText;
    [SerializeField]
    private Image m_ManaBar;
    private float m_LastMana;
    private float m_LastManaMax;

    /// <summary>
    /// Init runs in Awake so the asset is ready before Start reads it.
    /// </summary>
    private void Awake()
    {
        m_BattleResources.Init();
    }

    // Start is called before the first frame update
    void Start()
    {
        UpdateManaBar(m_BattleResources.GetCurrentMana(), m_BattleResources.GetMaxMana());
    }

    void FixedUpdate()
    {
        // Last values start at 0, so the first poll redraws whenever mana is non-zero.
        if (m_LastMana != m_BattleResources.GetCurrentMana() || m_LastManaMax != m_BattleResources.GetMaxMana())
        {
            UpdateManaBar(m_BattleResources.GetCurrentMana(), m_BattleResources.GetMaxMana());
            m_LastMana = m_BattleResources.GetCurrentMana();
            m_LastManaMax = m_BattleResources.GetMaxMana();
        }
    }

    public void UpdateManaBar(float currentMana, float maxMana)
    {
        // Example: 12.7 of 20 shows "12/20" with fill 0.635, since the text floors but the bar
        // uses the raw ratio.
        string currentManaString = Mathf.FloorToInt(currentMana).ToString();
        string maxManaString = Mathf.FloorToInt(maxMana).ToString();

        m_ManaText.text = currentManaString + "/" + maxManaString;

        m_ManaBar.fillAmount = currentMana / maxMana;
    }
}
