/*
 * Asset holding the sprites the card UI draws from. It has frames for cards before and after
 * level-up, four rarity icons, and overlays for sold-out, max-upgrade, silenced and no-mana
 * states. Every serialized field is exposed through a read/write property, so assigning through a
 * property changes the shared asset for every user of it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CardUISettings ", menuName = "Data/Card/CardUISettings")]
public class TG_SO_CardUISettings : ScriptableObject
{
    [Header("Card Frame Sprites")]
    [SerializeField]
    Sprite m_NotLeveledUpFrame;
    [SerializeField]
    Sprite m_LeveledUpFrame;

    [Header("Card Rarity Sprites")]
    [SerializeField]
    Sprite m_RarityIcon1;
    [SerializeField]
    Sprite m_RarityIcon2;
    [SerializeField]
    Sprite m_RarityIcon3;
    [SerializeField]
    Sprite m_RarityIcon4;

    /// <summary>
    /// These overlay sprites are separate from the frames and rarity icons. The properties below
    /// list them in a different order than the fields, which has no effect on serialization.
    /// </summary>
    [Header("Disabled Sprites")]
    [SerializeField]
    Sprite m_SoldOut;
    [SerializeField]
    Sprite m_MaxUpgrade;
    [SerializeField]
    Sprite m_Silence;
    [SerializeField]
    Sprite m_NoMana;

    public Sprite NotLeveledUpFrame { get => m_NotLeveledUpFrame; set => m_NotLeveledUpFrame = value; }
    public Sprite LeveledUpFrame { get => m_LeveledUpFrame; set => m_LeveledUpFrame = value; }
    public Sprite RarityIcon1 { get => m_RarityIcon1; set => m_RarityIcon1 = value; }
    public Sprite RarityIcon2 { get => m_RarityIcon2; set => m_RarityIcon2 = value; }
    public Sprite RarityIcon3 { get => m_RarityIcon3; set => m_RarityIcon3 = value; }
    public Sprite RarityIcon4 { get => m_RarityIcon4; set => m_RarityIcon4 = value; }
    public Sprite SoldOut { get => m_SoldOut; set => m_SoldOut = value; }
    public Sprite Silence { get => m_Silence; set => m_Silence = value; }
    public Sprite NoMana { get => m_NoMana; set => m_NoMana = value; }
    public Sprite MaxUpgrade { get => m_MaxUpgrade; set => m_MaxUpgrade = value; }
}
