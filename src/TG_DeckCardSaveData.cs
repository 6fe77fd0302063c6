/*
 * Abstract base for saved deck cards and relics, holding the card ID, random seed, EXP and the
 * inventory misc data (sort order and unique ID) that TG_GameData searches by.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public abstract class TG_DeckCardSaveData
{
    [SerializeField] protected string m_CardID;
    [SerializeField] protected int cardEXP = 0;
    public TG_InventoryMiscData inventoryMiscData;
    [SerializeField][ReadOnly] protected int m_RandomSeed;
    public int RandomSeed { get => m_RandomSeed; set => m_RandomSeed = value; }
    public string CardID { get => m_CardID; set => m_CardID = value; }
    protected int CardEXP { get => cardEXP; set => cardEXP = value; }


    /// <summary>
    /// Each call replaces the misc object instead of editing the old one.
    /// </summary>
    public void AssignMiscData(int sortOrder, string uniqueID)
    {
        inventoryMiscData = new TG_InventoryMiscData();
        inventoryMiscData.sortOrder = sortOrder;
        inventoryMiscData.uniqueID = uniqueID;
    }
}
