using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// World map debug panel with the seed, the current node and its event. The texts are kept up to
/// date while the panel is hidden, so it shows the current node as soon as it opens.
/// </summary>
public class TG_WorldMapDebugPanel : MonoBehaviour
{
    [Header("UI Components")]
    [SerializeField] private GameObject m_MainPanel;
    [SerializeField] private Text m_NodeDebugText;
    [SerializeField] private Text m_NodeEventText;
    [SerializeField] private Button m_CloseButton;

    private void Awake()
    {
        m_CloseButton.onClick.AddListener(HideDebugPanel);
    }

    public void ShowDebugPanel()
    {
        m_MainPanel.SetActive(true);
    }

    public void HideDebugPanel()
    {
        m_MainPanel.SetActive(false);
    }

    public void UpdateNodeDebugText(string text)
    {
        m_NodeDebugText.text = text;
    }

    public void UpdateNodeEventText(string text)
    {
        m_NodeEventText.text = text;
    }
}
