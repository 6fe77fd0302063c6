/*
 * Keeps the card catalogue and builds from it the per-run pools that drafts, curses and the shop
 * draw from. InitCardList groups the catalogue by tier; InitInGamePool filters it by ownership,
 * pool type and unlocks into draftable, curse and shop pools, each kept as a flat list and as
 * per-tier lists at index tier minus one. The Add methods share one rule: a card whose exact type
 * is TG_SO_SquadData enters only if its faction is armyOfDarknessFaction. Lookups search the
 * catalogue by ID or saved deck data, and the random methods draw with tier, level, ban and
 * upgrade-chance rules.
 */
using System.Collections.Generic;
using UnityEngine;

public class TG_SO_CardDatabase : ScriptableObject
{
    public string cardDataFolderPath;
    /// <summary>
    /// The only faction whose squad cards may enter the draftable, curse and shop pools; non-squad
    /// cards are not checked against it.
    /// </summary>
    public TG_SO_Factions armyOfDarknessFaction;

    /// <summary>
    /// Master list of every card asset; lookups and pool builds read it in order, so the first card
    /// with a given ID wins in the ID lookups.
    /// </summary>
    [SerializeField] protected List<TG_SO_CardData> cardListDatabase;

    [SerializeField] protected List<List<TG_SO_CardData>> allCardListByTier;

    [SerializeField] protected List<TG_SO_CardData> shopCardPoolAll;

    [SerializeField] protected List<List<TG_SO_CardData>> shopCardPoolByTier;


    [SerializeField] protected List<TG_SO_CardData> currentDraftableCardPoolAll;

    [SerializeField] protected List<List<TG_SO_CardData>> currentDraftableCardPoolByTier;

    [SerializeField] protected List<TG_SO_CardData> currentCurseCardPoolAll;

    [SerializeField] protected List<List<TG_SO_CardData>> currentCurseCardPoolByTier;


    #region Card Database Management

    [ContextMenu("Clean Squad Database")]
    public void CleanCardDatabase()
    {
        // Walks backward so RemoveAt does not shift an unvisited entry into the current index;
        // Unity's == null also catches assets that were deleted but are still referenced.
        for (int i = cardListDatabase.Count - 1; i >= 0; i--)
        {
            if (cardListDatabase[i] == null)
            {
                cardListDatabase.RemoveAt(i);
            }
        }
        // Clearing the tier grouping means InitCardList must run again before it is read.
        allCardListByTier?.Clear();
    }

    [ContextMenu("Assign Cards By Tier And Level")]
    public void InitCardList()
    {
        allCardListByTier = new List<List<TG_SO_CardData>>();
        foreach (TG_SO_CardData cardData in cardListDatabase)
        {
            // Pads with empty lists until one exists per tier up to this card's tier; for example,
            // on an empty grouping a tier 3 card adds three lists and lands at index 2, and tiers
            // with no cards stay as empty lists.
            if (allCardListByTier.Count < cardData.CardTier)
            {
                while (allCardListByTier.Count < cardData.CardTier)
                {
                    allCardListByTier.Add(new List<TG_SO_CardData>());
                }
            }
            // Cards of tier 0 or below get no bucket, so they are absent from every tier list.
            if(cardData.CardTier > 0)
            {
                allCardListByTier[cardData.CardTier - 1].Add(cardData);
            }
        }
    }

    /// <summary>
    /// Rebuilds only allCardListByTier; the draftable, curse and shop lists are built by
    /// InitInGamePool alone.
    /// </summary>
    public void Init()
    {
        InitCardList();
    }

    // when the player chooses a Commander, this method should be called to Init the In-Game Pool and Shop
    // call with Commander selected (or none) from CommanderSO and unlocked Cards from CommanderPlayerData
    public void InitInGamePool(string commanderID, List<TG_SO_CardData> unlockedCards)
    {
        // All six pool lists are replaced, so calling this again starts a fresh run pool rather
        // than adding to the old one.
        currentDraftableCardPoolAll = new List<TG_SO_CardData>();
        currentDraftableCardPoolByTier = new List<List<TG_SO_CardData>>();

        currentCurseCardPoolAll = new List<TG_SO_CardData>();
        currentCurseCardPoolByTier = new List<List<TG_SO_CardData>>();

        shopCardPoolAll = new List<TG_SO_CardData>();
        shopCardPoolByTier = new List<List<TG_SO_CardData>>();

        foreach (TG_SO_CardData cardData in cardListDatabase)
        {
            // If CardOwnership is Common or Commander-Specific with chosen Commander ID
            if (cardData.Card_Ownership == CardOwnership.COMMON || (cardData.Card_Ownership == CardOwnership.COMM_SPECIFIC && cardData.OwnerCommanderID == commanderID))
            {
                //If is a STANDARD, always add to Draftable Pool
                if (cardData.Pool_Type == PoolTypes.STANDARD)
                {
                    AddCardToDraftablePool(cardData);
                    // and add to Shop Pool if card can appear
                    if (cardData.AppearInShop)
                    {
                        AddCardToShop(cardData);
                    }
                } // If the Card is UNLOCKABLE, check if player has Unlocked it
                else if (cardData.Pool_Type == PoolTypes.UNLOCKABLE)
                {
                    // Membership is checked against the asset objects in unlockedCards, so an
                    // unlocked card must be passed as its asset, not by ID.
                    if (unlockedCards.Contains(cardData))
                    {
                        AddCardToDraftablePool(cardData);
                        // and add to Shop Pool if card can appear
                        if (cardData.AppearInShop)
                        {
                            AddCardToShop(cardData);
                        }
                    }
                }
                //If card is Curse type, Add only to CursePool
                else if (cardData.Pool_Type == PoolTypes.CURSE)
                {
                    // Curse cards never reach the shop pool, and a pool type other than these
                    // three leaves the card out of every pool.
                    AddCardToCursePool(cardData);
                }
            }
        }
    }

    //Adds Card to General Draftable Pool and to its corresponding Tier
    public void AddCardToDraftablePool(TG_SO_CardData cardData)
    {
        bool canAddSquad = true;
        // GetType equality is exact, so a subclass of TG_SO_SquadData skips the faction check and
        // is always admitted.
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            if (((TG_SO_SquadData)cardData).Faction != armyOfDarknessFaction)
            {
                canAddSquad = false;
            }
        }

        if (canAddSquad)
        {
            currentDraftableCardPoolAll.Add(cardData);
            // Same padding as InitCardList: tier N lives at index N-1, and lists are added until
            // that index exists.
            if (currentDraftableCardPoolByTier.Count < cardData.CardTier)
            {
                while (currentDraftableCardPoolByTier.Count < cardData.CardTier)
                {
                    currentDraftableCardPoolByTier.Add(new List<TG_SO_CardData>());
                }
            }
            if (cardData.CardTier > 0)
            {
                currentDraftableCardPoolByTier[cardData.CardTier - 1].Add(cardData);
            }
        }
    }

    //Adds Curse to General Curse Pool and to its corresponding Tier
    public void AddCardToCursePool(TG_SO_CardData cardData)
    {
        // Same faction rule and tier bucketing as AddCardToDraftablePool, applied to the curse
        // lists.
        bool canAddSquad = true;
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            if (((TG_SO_SquadData)cardData).Faction != armyOfDarknessFaction)
            {
                canAddSquad = false;
            }
        }

        if (canAddSquad)
        {
            currentCurseCardPoolAll.Add(cardData);

            if (currentCurseCardPoolByTier.Count < cardData.CardTier)
            {
                while (currentCurseCardPoolByTier.Count < cardData.CardTier)
                {
                    currentCurseCardPoolByTier.Add(new List<TG_SO_CardData>());
                }
            }
            if (cardData.CardTier > 0)
            {
                currentCurseCardPoolByTier[cardData.CardTier - 1].Add(cardData);
            }
        }
    }

    //Adds Card to Shop Pool and to its corresponding Tier
    public void AddCardToShop(TG_SO_CardData cardData)
    {
        // Same faction rule and tier bucketing, applied to the shop lists; InitInGamePool calls
        // this only for STANDARD or unlocked UNLOCKABLE cards with AppearInShop set.
        bool canAddSquad = true;
        if (cardData.GetType() == typeof(TG_SO_SquadData))
        {
            if (((TG_SO_SquadData)cardData).Faction != armyOfDarknessFaction)
            {
                canAddSquad = false;
            }
        }

        if (canAddSquad)
        {
            shopCardPoolAll.Add(cardData);
            if (shopCardPoolByTier.Count < cardData.CardTier)
            {
                while (shopCardPoolByTier.Count < cardData.CardTier)
                {
                    shopCardPoolByTier.Add(new List<TG_SO_CardData>());
                }
            }

            if (cardData.CardTier > 0)
            {
                shopCardPoolByTier[cardData.CardTier - 1].Add(cardData);
            }
        }
    }
    #endregion

    #region Get CardData

    public List<TG_SO_CardData> GetCardDataList()
    {
        // Returns a copy, so callers can reorder or remove entries without touching the catalogue.
        return new List<TG_SO_CardData>(cardListDatabase);
    }

    public List<T> GetCardDataList<T>() where T : TG_SO_CardData
    {
        // Casts every entry, so one card that is not a T throws InvalidCastException; entries are
        // not filtered by type.
        return new List<T>(cardListDatabase.ConvertAll(x => (T)x));
    }
    
    public List<T> GetCardDataListByFactionID<T>(string factionID) where T : TG_SO_CardData
    {
        // Only the first entry is checked; the loop then skips entries that are not squads. An
        // empty catalogue throws here.
        if (cardListDatabase[0].GetType() != typeof(TG_SO_SquadData))
        {
            Debug.Log("NOT A SQUAD");
            return null;
        }

        List<T> cardList = new List<T>();
        foreach (TG_SO_CardData cardData in cardListDatabase)
        {
            // The 'is' test also accepts subclasses of TG_SO_SquadData, unlike the exact GetType
            // check above.
            if (cardData is TG_SO_SquadData squadData && squadData.Faction.FactionID == factionID)
            {
                cardList.Add((T)cardData);
            }
        }

        return cardList;
    }

    public TG_SO_CardData GetCardDataById(string cardID)
    {
        // Linear scan returning the first card whose ID matches exactly, or null when none does.
        foreach (TG_SO_CardData cardData in cardListDatabase)
        {
            if (cardData.CardID == cardID)
            {
                return cardData;
            }
        }
        return null;
    }

    public T GetCardDataById<T>(string cardID) where T : TG_SO_CardData
    {
        foreach (TG_SO_CardData cardData in cardListDatabase)
        {
            if (cardData.CardID == cardID)
            {
                // A match of another card type throws InvalidCastException rather than returning
                // null.
                return (T)cardData;
            }
        }

        return null;
    }

    public List<TG_SO_CardData> GetCardDataListBySavedData(List<TG_DeckCardSaveData> saveDataList)
    {
        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
        
        // Null save entries and IDs with no catalogue match are skipped, so the result can be
        // shorter than the input; order and duplicate entries are kept.
        for (int i = 0; i < saveDataList.Count; i++)
        {
            if (saveDataList[i] != null)
            {
                TG_SO_CardData cardData = GetCardDataById(saveDataList[i].CardID);
                // UnityEngine.Object's bool conversion is false for null and for destroyed assets.
                if (cardData)
                {
                    cardDataList.Add(cardData);
                }
            }
        }
        return cardDataList;
    }
    
    public List<T> GetCardDataListBySavedData<T>(List<TG_DeckCardSaveData> saveDataList) where T : TG_SO_CardData
    {
        List<T> cardDataList = new List<T>();
        
        for (int i = 0; i < saveDataList.Count; i++)
        {
            if (saveDataList[i] != null)
            {
                // The cast runs before the null test, so an ID naming a card of another type
                // throws instead of being skipped.
                T cardData = (T)GetCardDataById(saveDataList[i].CardID);
                if (cardData)
                {
                    cardDataList.Add(cardData);
                }
            }
        }

        return cardDataList;
    }
    #endregion

    public TG_SO_CardData GetRandomCard()
    {
        // The int overload of Random.Range excludes its maximum, so index spans 0 to Count-1; an
        // empty catalogue throws on the indexer.
        int index = Random.Range(0, cardListDatabase.Count);
        return cardListDatabase[index];
    }

    public T GetRandomCard<T>() where T : TG_SO_CardData
    {
        return (T)GetRandomCard();
    }

    public TG_SO_CardData GetRandomCardFromDraftablePool(int tier, int level, List<TG_SO_CardData> bannedCards = null)
    {
        // This path calls Init, which rebuilds only the catalogue tier lists, so InitInGamePool
        // has to have run for the draftable lists to hold cards.
        if(currentDraftableCardPoolAll.Count == 0 || currentDraftableCardPoolByTier.Count == 0)
        {
            Init();
        }

        List<TG_SO_CardData> availableCardByLevel = new List<TG_SO_CardData>();
        List<TG_SO_CardData> availableCards;
        // Tier 0 means the whole draftable pool regardless of tier.
        if(tier == 0)
        {
            availableCards = currentDraftableCardPoolAll;
        } 
        else
        {
            int tierIndex = tier - 1;
            // A tier above the number of tier lists is clamped to the last one; for example, tier
            // 5 with three lists reads index 2.
            if (currentDraftableCardPoolByTier.Count < tier)
            {
                tierIndex = currentDraftableCardPoolByTier.Count - 1;
            }
            availableCards = currentDraftableCardPoolByTier[tierIndex];
        }

        // Level 0 means any level; otherwise only cards with exactly that level remain.
        if (level != 0)
        {
            foreach (TG_SO_CardData cardData in availableCards)
            {
                if(cardData.CardLevel == level)
                {
                    availableCardByLevel.Add(cardData);
                }
            }
        } else
        {
            // Copied so that removing banned cards below does not edit the stored pool list.
            availableCardByLevel = new List<TG_SO_CardData>(availableCards);
        }

        //If the case of Commander that ban Cards
        if(bannedCards != null && bannedCards.Count > 0)
        {
            for (int i = availableCardByLevel.Count - 1; i >= 0; i--)
            {
                if (bannedCards.Contains(availableCardByLevel[i]))
                {
                    availableCardByLevel.RemoveAt(i);
                }
            }
        }


        if (availableCardByLevel.Count > 0)
        {
            int index = Random.Range(0, availableCardByLevel.Count);
            return availableCardByLevel[index];
        } else
        {
            Debug.Log("All cards are banned or no card for tier");
            // Falls back one tier at a time down to tier 0, the whole pool. For example, tier 3 at
            // level 2 with no eligible card tries tiers 2, 1 and then 0 before returning null. A
            // clamped tier rereads the last list until the requested tier drops to the list count.
            if (tier == 0)
            {
                return null;
            }
            else
            {
                return GetRandomCardFromDraftablePool(tier - 1, level, bannedCards);
            }
        }
    }

    public T GetRandomCardFromDraftablePool<T>(int tier, int level, List<T> bannedCards) where T : TG_SO_CardData
    {
        // bannedCards is widened to the base type, and a null list stays null; the result cast
        // throws if the card is not a T.
        return (T)GetRandomCardFromDraftablePool(tier, level, bannedCards?.ConvertAll<TG_SO_CardData>(x => x));
    }

    public List<TG_SO_CardData> GetRandomCardDataListFromDraftablePool(int tier, int amount)
    {
        if(currentDraftableCardPoolAll.Count == 0 || currentDraftableCardPoolByTier.Count == 0)
        {
            Init();
        }
         List<TG_SO_CardData> randomCards = new List<TG_SO_CardData>();

        List<TG_SO_CardData> availableCards;
        if(tier == 0)
        {
            // Copied because drawn cards are removed from it below.
            availableCards = new List<TG_SO_CardData>(currentDraftableCardPoolAll);
        } 
        else
        {
            // As in the single draw, a tier above the tier list count is clamped to the last tier
            // list.
            availableCards = new List<TG_SO_CardData>(currentDraftableCardPoolByTier[Mathf.Min(tier, currentDraftableCardPoolByTier.Count) - 1]);
        }

        // Asking for more cards than the pool holds returns every card once, in random order.
        if(amount > availableCards.Count)
            amount = availableCards.Count;
        for (int i = 0; i < amount; i++)
        {
            // Each pick is removed, so the result has no repeated entry unless the pool itself
            // lists a card twice.
            int index = Random.Range(0, availableCards.Count);
            randomCards.Add(availableCards[index]);
            availableCards.RemoveAt(index);
        }
        return randomCards;
    }

    public List<T> GetRandomCardDataListFromDraftablePool<T>(int tier, int amount) where T : TG_SO_CardData
    {
        return GetRandomCardDataListFromDraftablePool(tier, amount).ConvertAll(x => (T)x);
    }

    public List<TG_SO_CardData> GetRandomCardDataListFromShopPool(int tier, int amount, int upgradeChance)
    {
        if (shopCardPoolAll.Count == 0 || shopCardPoolByTier.Count == 0)
        {
            Init();
        }
        List<TG_SO_CardData> randomCards = new List<TG_SO_CardData>();

        List<TG_SO_CardData> availableCards;
        if (tier == 0)
        {
            availableCards = new List<TG_SO_CardData>(shopCardPoolAll);
        }
        else
        {
            // tier must lie between 1 and the number of shop tier lists; it is not clamped here.
            availableCards = new List<TG_SO_CardData>(shopCardPoolByTier[tier - 1]);
        }

        if (amount > availableCards.Count)
            amount = availableCards.Count;
        for (int i = 0; i < amount; i++)
        {
            int index;

            bool isUpgrade;
            // upgradeChance is a percentage: the roll yields 0 to 99, so 30 makes 30 of the 100
            // possible rolls an upgrade, 0 never does, and 100 or more always does.
            if (Random.Range(0,100) < upgradeChance)
            {
                isUpgrade = true;
            } else
            {
                isUpgrade = false;
            }
            List<TG_SO_CardData> availableTypeCards = new List<TG_SO_CardData>();

            if (isUpgrade)
            {
                //Get cards that are upgrade
                for (int j = availableCards.Count -1; j >= 0 ; j--)
                {
                    // An upgrade is any card above level 1 and a base card is exactly level 1, so
                    // cards of level 0 or below are never drawn from the shop.
                    if(availableCards[j].CardLevel > 1)
                        availableTypeCards.Add(availableCards[j]);
                }
            }
            else
            {
                //Get cards that are not upgrade
                for (int j = availableCards.Count - 1; j >= 0; j--)
                {
                    if (availableCards[j].CardLevel == 1)
                        availableTypeCards.Add(availableCards[j]);
                }
            }

            // If the rolled category has no cards left, the other category is used; if neither has
            // cards left, the roll ends early.
            if (availableTypeCards.Count == 0)
            {
                for (int j = availableCards.Count - 1; j >= 0; j--)
                {
                    if (isUpgrade ? availableCards[j].CardLevel == 1 : availableCards[j].CardLevel > 1)
                        availableTypeCards.Add(availableCards[j]);
                }
                if (availableTypeCards.Count == 0)
                    break;
            }
            index = Random.Range(0, availableTypeCards.Count);
            randomCards.Add(availableTypeCards[index]);
            // Remove drops one occurrence from the working copy so the same card is not offered
            // twice in one roll.
            availableCards.Remove(availableTypeCards[index]);
        }
        return randomCards;
    }
}
