/*
 * Turns map progress into reward tier numbers, and tier numbers into TG_TierRewards entries from
 * the configuration's lists. Random and elite lookups take a 1-based tier and clamp it down to the
 * list size, while the boss lookup is 0-based and clamps to the last index. The current-tier
 * calculations limit their results by the tier count and the configured maxima.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[CreateAssetMenu(fileName = "NodeTierManager", menuName = "Utility/NodeTierManager")]
public class TG_SO_NodeTierManager : ScriptableObject
{
    [SerializeField]
    public TG_SO_TierConfiguration tierConfiguration;

    /// <summary>
    /// yDist reduces to endYIndex - startingYIndex + 1, the row count of the rewarded range, and
    /// integer division splits it into equal tiers. Example: start 2, end 11 and tierAmount 3 give
    /// yDist 10 and tierSize 3. Row 8 then gives 6 / 3 + 1 = 3, and row 11 gives 4, which is cut to
    /// 3. tierAmount must not exceed yDist, or tierSize is 0 and the division throws.
    /// </summary>
    public int GetCurrentRandomNodeTierNumber(int tierAmount, int currentYIndex, int mapYSize)
    {
        // Calculation:
        // dist of valid region / tier amount -> tier size
        // curr Yidx / tier size -> rounded down
        // result = current tier number
        var yDist = (mapYSize - tierConfiguration.startingYIndex) - (mapYSize - 1 - tierConfiguration.endYIndex);
        var tierSize = yDist / tierAmount;
        var currTierNumber = (currentYIndex - tierConfiguration.startingYIndex) / tierSize + 1;
        if (currTierNumber > tierAmount) {
            currTierNumber = tierAmount;
        }
        if (currTierNumber > tierConfiguration.maxRandomBattleTierReward) {
            currTierNumber = tierConfiguration.maxRandomBattleTierReward;
        }
        // Rows below startingYIndex can give 0 or less, for example row 0 with start 5 and
        // tierSize 3 gives -5 / 3 + 1 = 0, which is raised to 1.
        if (currTierNumber <= 0) {
            currTierNumber = 1;
        }
        Debug.Log("Current random node tier: " + currTierNumber);
        return currTierNumber;
    }

    /// <summary>
    /// Returns 0 unless currentRegionNum exceeds tierAmount or the configured maximum. With
    /// tierAmount 3 and maximum 5, region 2 gives 0 and region 4 gives 3. The result is used as a
    /// 0-based index by GetBossBattleTierReward.
    /// </summary>
    public int GetCurrentBossNodeTierNumber(int tierAmount, int currentRegionNum)
    {
        // Calc: Region Number = number of loops since looping
        int currTierNumber = 0;
        if (currentRegionNum > tierAmount)
        {
            currTierNumber = tierAmount;
        }
        if (currentRegionNum > tierConfiguration.maxBossBattleTierReward)
        {
            currTierNumber = tierConfiguration.maxBossBattleTierReward;
        }
        Debug.Log("Current boss node tier: " + currTierNumber);
        return currTierNumber;
    }

    /// <summary>
    /// tierNumber is 1-based and must be at least 1; values above the list size read the last
    /// entry.
    /// </summary>
    public TG_TierRewards GetRandomBattleTierReward(int tierNumber)
    {
        var maxSize = tierConfiguration.randomBattleTierRewardList.Count;
        if (maxSize < tierNumber) {
            tierNumber = maxSize;
        }
        return tierConfiguration.randomBattleTierRewardList[tierNumber - 1];
    }

    public TG_TierRewards GetEliteBattleTierReward(int tierNumber)
    {
        var maxSize = tierConfiguration.eliteBattleTierRewardList.Count;
        if (maxSize < tierNumber) {
            tierNumber = maxSize;
        }
        return tierConfiguration.eliteBattleTierRewardList[tierNumber - 1];
    }

    /// <summary>
    /// 0-based: with 4 entries, any tierNumber of 4 or more reads index 3.
    /// </summary>
    public TG_TierRewards GetBossBattleTierReward(int tierNumber)
    {
        var maxSize = tierConfiguration.bossBattleTierRewardList.Count;
        if (tierConfiguration.bossBattleTierRewardList.Count <= tierNumber) {
            tierNumber = maxSize - 1;
        }
        return tierConfiguration.bossBattleTierRewardList[tierNumber];
    }

    /// <summary>
    /// The highest tier number that both exists in the list and is allowed by the configuration.
    /// </summary>
    public int GetMaxRandomBattleTierNumber()
    {
        return Mathf.Min(tierConfiguration.randomBattleTierRewardList.Count, tierConfiguration.maxRandomBattleTierReward);
    }
    public int GetMaxBossBattleTierNumber()
    {
        return Mathf.Min(tierConfiguration.bossBattleTierRewardList.Count, tierConfiguration.maxBossBattleTierReward);
    }
}
