/*
 * Picks reward cards and relics reproducibly from a seed. Each picker saves Unity's global
 * Random.state, seeds it with randomseed, draws from the matching database and restores the saved
 * state. The same seed and data then give the same reward, while random draws elsewhere continue
 * their own sequence. Distribution-tier pickers first ask the node tier manager's random battle
 * entry for a card type, a tier and a third value, enabling only the card kinds they want.
 * Card-tier pickers pass the tier straight to the database, with 1 as the second argument. The ID
 * getters delegate to the databases.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using Random = UnityEngine.Random;

[CreateAssetMenu(fileName = "RewardResultManager", menuName = "Utility/RewardResultManager")]
public class TG_SO_RewardResultManager : ScriptableObject
{
    [SerializeField]
    public TG_SO_NodeTierManager nodeTierManager;

    [SerializeField]
    public TG_SO_SquadDatabase squadDatabase;

    [SerializeField]
    public TG_SO_SpellDatabase spellDatabase;

    [SerializeField]
    public TG_SO_UtilityCardDatabase utilityDatabase;

    [SerializeField]
    public TG_SO_RelicDatabase relicDatabase;

    public TG_SO_CardData GetRandomCardByRewardDistributionTier(int randomseed, int tier)
    {
        // Saved so it can be put back after seeding; without the restore, later Random calls
        // elsewhere would follow this seed's sequence.
        var rngState = Random.state;
        Random.InitState(randomseed);

        // The three flags allow squad, spell and utility results; the tuple holds the chosen card
        // type, the tier and a value passed as the pool call's second argument.
        var randomTierChance = nodeTierManager.GetRandomBattleTierReward(tier).GetCardReward(true, true, true);
        var cardType = randomTierChance.Item1;
        var chosenTier = randomTierChance.Item2;
        var cardAmount = randomTierChance.Item3;

        // If the chosen type matches none of the three branches, null is returned.
        TG_SO_CardData card = default;
        if (cardType == TG_CardType.SQUAD)
        {
            card = squadDatabase.GetRandomCardFromDraftablePool(chosenTier, cardAmount);
        }
        else if (cardType == TG_CardType.SPELL)
        {
            card = spellDatabase.GetRandomCardFromDraftablePool(chosenTier, cardAmount);
        }
        else if (cardType == TG_CardType.UTILITY)
        {
            card = utilityDatabase.GetRandomCardFromDraftablePool(chosenTier, cardAmount);
        }

        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomCardByCardTier(int randomseed, int tier)
    {
        return default;
    }
    public TG_SO_CardData GetRandomSquadByDistributionTier(int randomseed, int tier)
    {
        var rngState = Random.state;
        Random.InitState(randomseed);

        // Only the squad flag is set; the tuple's type is ignored and the squad database is always
        // used.
        var randomTierChance = nodeTierManager.GetRandomBattleTierReward(tier).GetCardReward(true, false, false);

        var card = squadDatabase.GetRandomCardFromDraftablePool(randomTierChance.Item2, randomTierChance.Item3);
        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomSquadByCardTier(int randomseed, int tier)
    {
        // Save and restore global random state
        var rngState = Random.state;
        Random.InitState(randomseed);

        // The tier is used as given, without the tier manager's tables.
        var card = squadDatabase.GetRandomCardFromDraftablePool(tier, 1);

        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomSpellByDistributionTier(int randomseed, int tier)
    {
        var rngState = Random.state;
        Random.InitState(randomseed);

        // Only the spell flag is set, and the spell database is always used.
        var randomTierChance = nodeTierManager.GetRandomBattleTierReward(tier).GetCardReward(false, true, false);

        var card = spellDatabase.GetRandomCardFromDraftablePool(randomTierChance.Item2, randomTierChance.Item3);
        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomSpellByCardTier(int randomseed, int tier)
    {
        var rngState = Random.state;
        Random.InitState(randomseed);

        var card = spellDatabase.GetRandomCardFromDraftablePool(tier, 1);

        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomUtilityByCardTier(int randomseed, int tier)
    {
        var rngState = Random.state;
        Random.InitState(randomseed);

        var card = utilityDatabase.GetRandomCardFromDraftablePool(tier, 1);

        Random.state = rngState;
        return card;
    }
    public TG_SO_CardData GetRandomUtilityByDistributionTier(int randomseed, int tier)
    {
        var rngState = Random.state;
        Random.InitState(randomseed);

        // Only the utility flag is set, and the utility database is always used.
        var randomTierChance = nodeTierManager.GetRandomBattleTierReward(tier).GetCardReward(false, false, true);

        var card = utilityDatabase.GetRandomCardFromDraftablePool(randomTierChance.Item2, randomTierChance.Item3);
        Random.state = rngState;
        return card;
    }

    public TG_SO_RelicData GetRandomRelicDataByRelicTier(int randomseed, int tier, List<TG_SO_RelicData> currentOwnedRelicData)
    {
        // Save and restore global random state
        var rngState = Random.state;
        Random.InitState(randomseed);
        // The owned relics list goes to the database's pool call together with the tier.
        TG_SO_RelicData relicData = relicDatabase.GetRandomRelicFromDraftablePool(tier, currentOwnedRelicData);
        Random.state = rngState;
        return relicData;
    }

    /// <summary>
    /// Typed lookups by ID, each sent to the database for its kind.
    /// </summary>
    public TG_SO_SquadData GetSquadByID(string id)
    {
        return squadDatabase.GetCardDataById<TG_SO_SquadData>(id);
    }

    public TG_SO_SpellData GetSpellByID(string id)
    {
        return spellDatabase.GetCardDataById<TG_SO_SpellData>(id);
    }

    public TG_SO_UtilityCardData GetUtilityByID(string id)
    {
        return utilityDatabase.GetCardDataById<TG_SO_UtilityCardData>(id);
    }

    public TG_SO_RelicData GetRelicByID(string id)
    {
        return relicDatabase.GetRelicDataByID(id);
    }
}
