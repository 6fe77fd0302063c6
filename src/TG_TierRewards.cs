using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reward table of one battle tier, listed in TG_SO_TierConfiguration. Each roll is a weighted
/// pick over half-open ranges as in TG_WeightRandom, drawn with UnityEngine.Random, so the node
/// seed that the callers set makes the same rewards come out again.
/// </summary>
[System.Serializable]
public class TG_TierRewards
{
    [Header("Card Type Weights")]
    [SerializeField] private int m_SquadWeight = 1;
    [SerializeField] private int m_SpellWeight = 1;
    [SerializeField] private int m_UtilityWeight = 1;

    /// <summary>
    /// Index 0 is tier 1 (or level 1). An empty list, or one with no weight, rolls 0, which the
    /// draftable pools read as any tier or any level.
    /// </summary>
    [Header("Card Tier and Level Weights")]
    [SerializeField] private List<int> m_CardTierWeights = new List<int>();
    [SerializeField] private List<int> m_CardLevelWeights = new List<int>();

    [Header("Relic Tier Weights")]
    [SerializeField] private List<int> m_RelicTierWeights = new List<int>();

    [Header("Souls")]
    public TG_MinMax soulReward = new TG_MinMax();

    /// <summary>
    /// Picks a type among the allowed ones by weight, then a tier and a level. When the allowed
    /// types all weigh 0 they are equally likely; with none allowed the type is ALL.
    /// </summary>
    public (TG_CardType, int, int) GetCardReward(bool includeSquad, bool includeSpell, bool includeUtility)
    {
        var cardTypes = new List<TG_CardType>();
        var typeWeights = new List<int>();

        if (includeSquad) { cardTypes.Add(TG_CardType.SQUAD); typeWeights.Add(m_SquadWeight); }
        if (includeSpell) { cardTypes.Add(TG_CardType.SPELL); typeWeights.Add(m_SpellWeight); }
        if (includeUtility) { cardTypes.Add(TG_CardType.UTILITY); typeWeights.Add(m_UtilityWeight); }

        TG_CardType cardType = TG_CardType.ALL;
        if (cardTypes.Count > 0)
        {
            int typeIndex = GetWeightedIndex(typeWeights);
            cardType = typeIndex >= 0 ? cardTypes[typeIndex] : cardTypes[Random.Range(0, cardTypes.Count)];
        }

        int tier = GetWeightedIndex(m_CardTierWeights) + 1;
        int level = GetWeightedIndex(m_CardLevelWeights) + 1;

        return (cardType, tier, level);
    }

    public int GetRelicTierReward()
    {
        return GetWeightedIndex(m_RelicTierWeights) + 1;
    }

    /// <summary>
    /// Weights 2, 5, 3 give the ranges [0,2), [2,7), [7,10); a roll of 4 picks index 1. Returns -1
    /// when the weights add up to 0.
    /// </summary>
    private static int GetWeightedIndex(List<int> weights)
    {
        var weightRandoms = new List<TG_WeightRandom>();
        int totalWeight = 0;
        foreach (int weight in weights)
        {
            weightRandoms.Add(new TG_WeightRandom(weight, new TG_MinMax(totalWeight, totalWeight + weight)));
            totalWeight += weight;
        }

        if (totalWeight <= 0)
        {
            return -1;
        }

        int randomNum = Random.Range(0, totalWeight);
        return weightRandoms.FindIndex(weightRandom => weightRandom.IsValueInRange(randomNum));
    }
}
