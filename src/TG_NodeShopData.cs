/*
 * Serializable shop state for a map node. It stores the IDs of the offered cards, split into
 * squad, spell and utility lists, the IDs of the offered relics, and the IDs of purchases in
 * separate per-kind lists. The two Assign methods rebuild the offer lists from data objects, while
 * the getters return private lists that nothing here assigns.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_NodeShopData
{
    /// <summary>
    /// Defaults to false; nothing in this class changes it.
    /// </summary>
    public bool initialized = false;

    // shopInventory
    public List<string> shopSquadInventoryId;
    /// <summary>
    /// The offer lists have no initializer here; each Assign call replaces them with new lists.
    /// </summary>
    public List<string> shopSpellInventoryId;
    public List<string> shopUtilityInventoryId;
    public List<string> shopRelicInventoryId;

    // purchasedHistory
    public List<string> purchasedSquadIdList = new List<string>();
    public List<string> purchasedSpellIdList = new List<string>();
    public List<string> purchasedUtilityIdList = new List<string>();
    public List<string> purchasedRelicIdList = new List<string>();

    #region Transient
    /// <summary>
    /// Private fields without SerializeField, so Unity does not serialize them.
    /// </summary>
    private List<TG_SO_CardData> m_ShopDeckInventory;
    private List<TG_SO_RelicData> m_ShopRelicInventory;
    #endregion

    public void AssignDeckInventory(List<TG_SO_CardData> cardDataList)
    {
        shopSquadInventoryId = new List<string>();
        shopSpellInventoryId = new List<string>();
        shopUtilityInventoryId = new List<string>();
        foreach (TG_SO_CardData data in cardDataList)
        {
            // Exact type comparison: a subclass of these types matches no branch and its ID is
            // dropped, as is any other card type.
            if (data.GetType() == typeof(TG_SO_SquadData))
            {
                shopSquadInventoryId.Add(data.CardID);
            }
            else if (data.GetType() == typeof(TG_SO_SpellData))
            {
                shopSpellInventoryId.Add(data.CardID);
            }
            else if (data.GetType() == typeof(TG_SO_UtilityCardData))
            {
                shopUtilityInventoryId.Add(data.CardID);
            }
        }
    }

    public void AssignRelicInventory(List<TG_SO_RelicData> relicDataList)
    {
        shopRelicInventoryId = new List<string>();
        // IDs keep the order of relicDataList.
        foreach(TG_SO_RelicData data in relicDataList)
        {
            shopRelicInventoryId.Add(data.RelicID);
        }
    }

    public List<TG_SO_CardData> GetDeckInventory()
    {
        return m_ShopDeckInventory;
    }

    public List<TG_SO_RelicData> GetRelicInventory()
    {
        return m_ShopRelicInventory;
    }
}
