/*
 * Saved spell card; it sets only the inherited card ID and seed.
 */
using UnityEngine;

[System.Serializable]
public class TG_SpellSaveData : TG_DeckCardSaveData
{

    public TG_SpellSaveData(string newSpellID, int randomSeed)
    {
        CardID = newSpellID;
        RandomSeed = randomSeed;
    }
}
