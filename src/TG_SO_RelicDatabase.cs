/*
 * Keeps the master list of relic assets and builds tiered and filtered pools from it for drafting
 * and the shop. InitRelicList sorts every relic into per-tier buckets, and InitInGamePool must run
 * before a game's draws to fill the draftable and shop pools for one commander and set of unlocks.
 * Tiers are 1-based: bucket tier - 1 holds that tier, and a requested tier of 0 means the whole
 * pool. The random list draws sample a copy without replacement, while the single draw falls back
 * to lower tiers when a tier has nothing left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
[CreateAssetMenu(fileName = "RelicDatabase", menuName = "Database/Relic Database")]
public class TG_SO_RelicDatabase : ScriptableObject
{
    public string relicDataFolderPath;
    public List<TG_SO_RelicData> relicListDatabase;

    [SerializeField]
    private List<List<TG_SO_RelicData>> relicListByTier;

    [SerializeField] protected List<TG_SO_RelicData> shopRelicPoolAll;
    [SerializeField] protected List<List<TG_SO_RelicData>> shopRelicPoolByTier;

    [SerializeField] private List<TG_SO_RelicData> currentDraftableRelicPoolAll;
    [SerializeField] private List<List<TG_SO_RelicData>> currentDraftableRelicPoolByTier;

    [ContextMenu("Clean Relic Database")]
    public void CleanRelicDatabase()
    {
        //only for editor
        for (int i = relicListDatabase.Count - 1; i >= 0; i--)
        {
            if (relicListDatabase[i] == null)
            {
                relicListDatabase.RemoveAt(i);
            }
        }
    }

    public void Init()
    {
        InitRelicList();
    }

    public void InitRelicList()
    {
        relicListByTier = new List<List<TG_SO_RelicData>>();
        foreach (TG_SO_RelicData relicData in relicListDatabase)
        {
            int tier = relicData.RelicTier;

            // Add List if not enough
            if(relicListByTier.Count < tier)
            {
                while(relicListByTier.Count < tier)
                {
                    relicListByTier.Add(new List<TG_SO_RelicData>());
                }
            }

            // Tier 0 or below gets no bucket, so such relics are reachable only through the whole
            // list.
            if(tier > 0)
            {
                relicListByTier[tier - 1].Add(relicData);
            }
        }
    }

    /// <summary>
    /// Replaces all four pools with fresh lists on each call, so pools from a previous commander or
    /// game are dropped.
    /// </summary>
    public void InitInGamePool(string commanderID,List<TG_SO_RelicData> unlockedRelic)
    {
        // Start up filled mutiple list-inlist
        currentDraftableRelicPoolAll = new List<TG_SO_RelicData>();
        currentDraftableRelicPoolByTier = new List<List<TG_SO_RelicData>>();

        shopRelicPoolAll = new List<TG_SO_RelicData>();
        shopRelicPoolByTier = new List<List<TG_SO_RelicData>>();

        foreach (TG_SO_RelicData relicData in relicListDatabase)
        {
            // Generic relics always qualify; commander-specific ones only when their owner ID
            // equals commanderID.
            if (relicData.Card_Ownership == CardOwnership.GENERIC || (relicData.Card_Ownership == CardOwnership.COMM_SPECIFIC && relicData.OwnerCommanderID == commanderID))
            {
                // Common relics always enter the draft pool; unlockable ones only when listed in
                // unlockedRelic, which then must not be null. In both cases the shop gets the
                // subset flagged AppearInShop, and any other pool type is left out.
                if (relicData.Pool_Type == PoolTypes.COMMON)
                {
                    AddRelicToPool(relicData);
                    if (relicData.AppearInShop == true)
                    {
                        AddRelicToShop(relicData);
                    }
                }
                else if (relicData.Pool_Type == PoolTypes.UNLOCKABLE && unlockedRelic.Contains(relicData))
                {
                    AddRelicToPool(relicData);
                    if (relicData.AppearInShop == true)
                    {
                        AddRelicToShop(relicData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same tier bucketing as InitRelicList, applied to the draftable pool; a relic is added again
    /// if this is called twice with it.
    /// </summary>
    public void AddRelicToPool(TG_SO_RelicData relicData)
    {
        // fill main pool
        currentDraftableRelicPoolAll.Add(relicData);

        //fill pool by tier
        int tier = relicData.RelicTier;

        // Add List if not enough
        if (currentDraftableRelicPoolByTier.Count < tier)
        {
            while (currentDraftableRelicPoolByTier.Count < tier)
            {
                currentDraftableRelicPoolByTier.Add(new List<TG_SO_RelicData>());
            }
        }

        if (tier > 0)
        {
            currentDraftableRelicPoolByTier[tier - 1].Add(relicData);
        }
    }

    /// <summary>
    /// Mirrors AddRelicToPool for the shop pools.
    /// </summary>
    public void AddRelicToShop(TG_SO_RelicData relicData)
    {
        //fill main shop pool
        shopRelicPoolAll.Add(relicData);

        //fill pool by tier
        int tier = relicData.RelicTier;

        // Add List if not enough
        if (shopRelicPoolByTier.Count < tier)
        {
            while (shopRelicPoolByTier.Count < tier)
            {
                shopRelicPoolByTier.Add(new List<TG_SO_RelicData>());
            }
        }

        if (tier > 0)
        {
            shopRelicPoolByTier[tier - 1].Add(relicData);
        }
    }

    /// <summary>
    /// Returns the first relic whose ID matches, or null when none does.
    /// </summary>
    public TG_SO_RelicData GetRelicDataByID(string id)
    {
        foreach (TG_SO_RelicData item in relicListDatabase)
        {
            if(item.RelicID == id)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller alter the database.
    /// </summary>
    public List<TG_SO_RelicData> GetRelicDataList()
    {
        return relicListDatabase;
    }

    /// <summary>
    /// Builds the tier buckets on first use. Tier 0 returns the whole list; other tiers must be
    /// between 1 and the highest tier present, as no bounds check is made.
    /// </summary>
    public List<TG_SO_RelicData> GetRelicDataListByTier(int tier)
    {
        if (relicListByTier == null)
        {
            Init();
        }

        if(tier == 0)
        {
            return GetRelicDataList();
        }
        else
        {
            return relicListByTier[tier - 1];
        }
    }

    public TG_SO_RelicData GetRandomRelicFromDraftablePool(int tier, List<TG_SO_RelicData> bannedRelic)
    {
        if(currentDraftableRelicPoolAll.Count == 0 || currentDraftableRelicPoolByTier.Count == 0)
        {
            Init();
        }

        // Tier 0 Means All, > 1 Specific Tier
        List<TG_SO_RelicData> temp;
        if (tier == 0)
        {
            temp = currentDraftableRelicPoolAll;
        }
        else
        {
            // A tier above the highest bucket is clamped to it; e.g. asking for tier 5 with three
            // buckets reads tier 3.
            if(tier > currentDraftableRelicPoolByTier.Count)
            {
                tier = currentDraftableRelicPoolByTier.Count;
            }
            temp = currentDraftableRelicPoolByTier[tier - 1];
        }

        // Erase Banned Relic
        if (bannedRelic != null && bannedRelic.Count > 0)
        {
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                if (bannedRelic.Contains(temp[i]))
                {
                    temp.RemoveAt(i);
                }
            }   
        }

        if(temp.Count > 0)
        {
            //Pick Relic to draft
            int index = UnityEngine.Random.Range(0, temp.Count);
            return temp[index];
        }
        else
        {
            Debug.Log("All relics are banned or no relic for tier");

            if(tier == 0)
            {
                return null;
            }

            // Falls back one tier at a time; from tier 1 the retry uses tier 0, the whole pool,
            // and only an empty whole pool returns null.
            return GetRandomRelicFromDraftablePool(tier - 1, bannedRelic);
        }
    }

    public List<TG_SO_RelicData> GetRandomRelicDataListFromDraftablePool(int tier, int amount)
    {
        if(currentDraftableRelicPoolAll == null || currentDraftableRelicPoolByTier == null)
        {
            Init();
        }

        List<TG_SO_RelicData> resultList = new List<TG_SO_RelicData>();

        // Get SO Ref from which pool
        List<TG_SO_RelicData> tempList;
        if (tier == 0)
        {
            // Copies the pool so removing picked relics leaves the stored pool intact.
            tempList = new List<TG_SO_RelicData>(currentDraftableRelicPoolAll);
        }
        else
        {
            // Tier must be between 1 and the bucket count here, as it is not clamped.
            tempList = new List<TG_SO_RelicData>(currentDraftableRelicPoolByTier[tier - 1]);
        }

        // breaker if amount to draft is more than total number of relic available in the pool
        if (amount > tempList.Count)
        {
            amount = tempList.Count;
        }

        // get relic data by amount
        for (int i = 0; i < amount; i++)
        {
            //Pick Relic to draft
            int index = UnityEngine.Random.Range(0, tempList.Count);
            // Random.Range with ints excludes the upper bound, and removing each pick samples
            // without repeats; e.g. an amount of 5 from a pool of 3 returns all 3 in random order.
            resultList.Add(tempList[index]);

            // Remove Picked Item in temps
            tempList.RemoveAt(index);
        }

        return resultList;
    }

    public List<TG_SO_RelicData> GetRandomRelicDataListFromShopPool(int tier, int amount)
    {
        if (shopRelicPoolAll.Count == 0 || shopRelicPoolByTier.Count == 0)
        {
            Init();
        }

        List<TG_SO_RelicData> resultList = new List<TG_SO_RelicData>();

        // Get SO Ref from which pool
        List<TG_SO_RelicData> tempList;
        if (tier == 0)
        {
            // Same sampling as the draftable list draw, over the shop pools.
            tempList = new List<TG_SO_RelicData>(shopRelicPoolAll);
        }
        else
        {
            tempList = new List<TG_SO_RelicData>(shopRelicPoolByTier[tier - 1]);
        }

        // breaker if amount to draft is more than total number of relic available in the pool
        if (amount > tempList.Count)
        {
            amount = tempList.Count;
        }

        // get relic data by amount
        for (int i = 0; i < amount; i++)
        {
            //Pick Relic to draft
            int index = UnityEngine.Random.Range(0, tempList.Count);
            resultList.Add(tempList[index]);

            // Remove Picked Item in temps
            tempList.RemoveAt(index);
        }

        return resultList;
    }
}
