/*
 * Holds the editor-authored data shared by every card kind: identity, costs, icon, effect list,
 * discard and in-hand behaviors, perk, shop flags and draft pool rules. The Odin attributes only
 * arrange these fields in the inspector and do not change runtime behavior. Public properties
 * expose each field for reading and writing, and ActivateCardEffects runs the card's effects. The
 * card database reads CardTier, CardLevel, AppearInShop, Pool_Type, Card_Ownership and
 * OwnerCommanderID to decide which pools a card enters.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public abstract class TG_SO_CardData : ScriptableObject
{
    /// <summary>
    /// The card database treats tier as 1-based: a card of tier N is bucketed at index N-1, and a
    /// tier of 0 or below keeps the card out of every tier list while still letting it into the
    /// flat pools.
    /// </summary>
    [BoxGroup("CardData", order: 0)]
    [Space(5)]
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected int m_CardTier;
    /// <summary>
    /// Level 1 marks a base card; the shop roll treats any level above 1 as an upgrade, and a level
    /// of 0 or below matches neither shop category.
    /// </summary>
    [BoxGroup("CardData", order: 0)]
    [Space(5)]
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected int m_CardLevel;
    [BoxGroup("CardData", order: 0)]
    [Space(5)]
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected int m_UsageCost;
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected string m_CardID;
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected string m_CardName;
    [HorizontalGroup("CardData/Split", LabelWidth = 85), BoxGroup("CardData/Split/IDENTIFIER", showLabel: true)]
    [SerializeField] protected string m_CardDesc;
    [PreviewField(Height = 92)]
    [VerticalGroup("CardData/Split/ICON", order: 0)]
    [HideLabel, PropertyOrder(-1)]
    [HorizontalGroup("CardData/Split", 92)]
    [SerializeField] protected Sprite m_CardIcon;
    [BoxGroup("CardBehavior", order: 10)]
    [SerializeField] protected List<TG_SO_CardEffect> m_CardEffects = new List<TG_SO_CardEffect>();
    [BoxGroup("CardBehavior", order: 10)]
    [SerializeField] private TG_SO_DiscardBehavior m_DiscardBehavior;
    [BoxGroup("CardBehavior", order: 10)]
    [SerializeField] private TG_SO_InHandBehavior m_InHandBehavior;
    [BoxGroup("CardBehavior", order: 10)]
    [SerializeField] private TG_SO_PerkData m_PerkData;

    [BoxGroup("Shop Properties", order: 10)]
    [SerializeField] protected int m_ShopCost;
    [BoxGroup("Shop Properties", order: 10)]
    [SerializeField] protected bool m_AppearInShop;

    [BoxGroup("Draft Properties", order: 10)]
    [SerializeField] PoolTypes m_PoolType;
    [BoxGroup("Draft Properties", order: 10)]
    [SerializeField] CardOwnership m_CardOwnership;
    /// <summary>
    /// Shown in the inspector only when ownership is COMM_SPECIFIC; the card database compares it
    /// by plain string equality with the commander ID passed to InitInGamePool.
    /// </summary>
    [BoxGroup("Draft Properties", order: 10)]
    [ShowIf("m_CardOwnership", CardOwnership.COMM_SPECIFIC)]
    [SerializeField] string ownerCommanderID;


    public string CardID { get => m_CardID; set => m_CardID = value; }
    public string CardName { get => m_CardName; set => m_CardName = value; }
    public string CardDesc { get => m_CardDesc; set => m_CardDesc = value; }
    public Sprite CardIcon { get => m_CardIcon; set => m_CardIcon = value; }
    public List<TG_SO_CardEffect> CardEffects { get => m_CardEffects; set => m_CardEffects = value; }
    public TG_SO_DiscardBehavior DiscardBehavior { get => m_DiscardBehavior; set => m_DiscardBehavior = value; }
    public TG_SO_InHandBehavior InHandBehavior { get => m_InHandBehavior; set => m_InHandBehavior = value; }
    public TG_SO_PerkData PerkData { get => m_PerkData; set => m_PerkData = value; }
    public int ShopCost { get => m_ShopCost; set => m_ShopCost = value; }
    public bool AppearInShop { get => m_AppearInShop; set => m_AppearInShop = value; }
    public int CardTier { get => m_CardTier; set => m_CardTier = value; }
    public int CardLevel { get => m_CardLevel; set => m_CardLevel = value; }
    public int UsageCost { get => m_UsageCost; set => m_UsageCost = value; }
    public CardOwnership Card_Ownership { get => m_CardOwnership; set => m_CardOwnership = value; }
    public PoolTypes Pool_Type { get => m_PoolType; set => m_PoolType = value; }
    public string OwnerCommanderID { get => ownerCommanderID; set => ownerCommanderID = value; }

    /// <summary>
    /// Calls Activate on each effect in list order; an empty list does nothing, and subclasses may
    /// override this to add behavior around it.
    /// </summary>
    public virtual void ActivateCardEffects()
    {
        for (int i = 0; i < CardEffects.Count; i++)
        {
            CardEffects[i].Activate();
        }
    }
}
