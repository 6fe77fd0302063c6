/*
 * Fills a new TG_GameData with the commander ID, the configured starting health, max health and
 * souls, a starter deck, starter relics and the opening event passage. During Init it seeds
 * Unity's global random generator from the game data's randomSeed and then restores the old state.
 * This makes card uids repeat for the same seed and deck order without disturbing other random
 * sequences.
 */
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_InitiateGameDataManager", menuName = "Data/InitiateGameDataManager", order = 0)]
public class TG_SO_InitiateGameDataManager : ScriptableObject
{
    [Space(5)]
    [Header("Resource Data")]
    [SerializeField] private int startingHealth = 50;
    [SerializeField] private int startingMaxHealth = 50;
    [SerializeField] private int startingSouls = 100;

    [SerializeField] private TG_SO_SquadDatabase squadDatabase;

    [SerializeField] private TG_SO_GameParameters gameParameters;
    
    [SerializeField] private TG_SO_DeckData starterDeckSODefault;
    
    [SerializeField] private string startingEventPassage_Tutorial = "";
    [SerializeField] private string startingEventPassage_NoTutorial = "";

    [SerializeField] private TG_SO_RelicPersistents m_RelicPersistents;
    [SerializeField] private List<TG_SO_RelicData> starterRelicDefault = new List<TG_SO_RelicData>();

    public void Init(TG_GameData newGameData, string commanderID, TG_SO_DeckData starterDeck = null, List<TG_SO_RelicData> starterRelicList = null)
    {
        newGameData.CommanderID = commanderID;
        newGameData.Health = startingHealth;
        newGameData.Souls = startingSouls;
        newGameData.MaxHealth = startingMaxHealth;

        // Saves the current generator state before reseeding; the last line puts it back.
        UnityEngine.Random.State oldState = UnityEngine.Random.state;
        UnityEngine.Random.InitState(newGameData.randomSeed);

        // A deck passed in by the caller takes priority. Otherwise starterDeckSODefault is used,
        // so that asset must be assigned.
        List<TG_SO_CardData> deckDataList;
        if (starterDeck != null)
            deckDataList = starterDeck.CardDataList;
        else 
            deckDataList = starterDeckSODefault.CardDataList;
        foreach (TG_SO_CardData cardData in deckDataList)
        {
            // The int overload of Random.Range excludes the upper bound, so uids fall in 0 to 999,
            // and two cards can get the same value.
            int uid = UnityEngine.Random.Range(0, 1000);
            // The check compares exact types with GetType, so a card whose type is a subclass of
            // one of these three matches none and is not added.
            if(cardData.GetType() == typeof(TG_SO_SquadData))
                newGameData.AddSquad((TG_SO_SquadData)cardData, uid);
            else if(cardData.GetType() == typeof(TG_SO_SpellData))
                newGameData.AddSpell((TG_SO_SpellData)cardData, uid);
            else if(cardData.GetType() == typeof(TG_SO_UtilityCardData))
                newGameData.AddUtility((TG_SO_UtilityCardData)cardData, uid);
        }

        // When the caller gives a relic list, the first relic becomes ChosenStartingRelicID, so
        // the list must have at least one entry or indexing throws. The default relics set no
        // chosen ID.
        if (starterRelicList != null)
        {
            foreach(var v in starterRelicList)
            {
                newGameData.AddRelic(v);
            }
            newGameData.ChosenStartingRelicID = starterRelicList[0].RelicID;
        }
        else
        {
            foreach(TG_SO_RelicData v in starterRelicDefault)
            {
                newGameData.AddRelic(v);
            }
        }

        // ShowTutorial must already be set on newGameData before Init is called, because it
        // decides which passage is used.
        if (newGameData.ShowTutorial)
        {
            newGameData.StartingEventPassage = startingEventPassage_Tutorial;
        }
        else
        {
            newGameData.StartingEventPassage = startingEventPassage_NoTutorial;
        }

        UnityEngine.Random.state = oldState;
    }

    [Serializable]
    public class SpellGroup
    {
        public TG_SO_SpellData spellData;
        public int spellAmount;
    }

}
