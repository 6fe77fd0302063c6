/*
 * Saved relic that keeps its own RelicID; its constructor leaves the inherited CardID unset.
 */
using UnityEngine;

[System.Serializable]
public class TG_RelicSaveData : TG_DeckCardSaveData
{
    [SerializeField] string m_RelicID;
    public string RelicID { get => m_RelicID; set => m_RelicID = value; }

    public TG_RelicSaveData(string relicID)
    {
        RelicID = relicID;
    }
}
