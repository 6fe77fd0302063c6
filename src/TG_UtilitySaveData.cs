/*
 * Saved utility card; it sets only the inherited card ID and seed.
 */
using UnityEngine;

[System.Serializable]
public class TG_UtilitySaveData : TG_DeckCardSaveData
{
    public TG_UtilitySaveData(string newUtilityID, int randomSeed)
    {
        CardID = newUtilityID;
        RandomSeed = randomSeed;
    }
}
