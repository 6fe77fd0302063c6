/*
 * Holds the inspector-assigned parts of one card's UI (panel, frame, highlighter, icon, texts,
 * rarity image, type object and disabled overlay), so other code can reach them through public
 * properties without looking them up in the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class TG_CardComponents : MonoBehaviour
{
    [SerializeField]
    private GameObject m_MainPanel;
    /// <summary>
    /// Only the getter is public, so outside code can read the assigned panel but cannot replace
    /// it.
    /// </summary>
    public GameObject MainPanel { get => m_MainPanel; private set => m_MainPanel = value; }

    [SerializeField]
    private Image m_CardFrame;
    public Image CardFrame { get => m_CardFrame; private set => m_CardFrame = value; }

    [SerializeField]
    private GameObject m_Highlighter;
    public GameObject Highlighter { get => m_Highlighter; private set => m_Highlighter = value; }

    [SerializeField]
    private MaskableGraphic m_CardIcon;
    /// <summary>
    /// The field is typed as MaskableGraphic rather than Image, so the icon slot accepts any
    /// maskable UI graphic, such as an Image or a RawImage.
    /// </summary>
    public MaskableGraphic CardIcon { get => m_CardIcon; private set => m_CardIcon = value; }

    [SerializeField]
    private Text m_DescText;
    public Text DescText { get => m_DescText; private set => m_DescText = value; }

    [SerializeField]
    private Text m_NameText;
    public Text NameText { get => m_NameText; private set => m_NameText = value; }

    [SerializeField]
    private Image m_CardRarity;
    public Image CardRarity { get => m_CardRarity; private set => m_CardRarity = value; }

    [SerializeField]
    private GameObject m_CardType;
    public GameObject CardType { get => m_CardType; private set => m_CardType = value; }

    [SerializeField]
    private Text m_CostText;
    public Text CostText { get => m_CostText; private set => m_CostText = value; }

    [SerializeField]
    private GameObject m_DisabledImage;
    public GameObject DisabledImage { get => m_DisabledImage; private set => m_DisabledImage = value; }
}
