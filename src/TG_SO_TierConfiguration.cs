/*
 * Data asset listing tier rewards for random, elite and boss battles, with a start and end Y index
 * and caps on random and boss battle reward tiers; it has no logic.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TierConfiguration", menuName = "Data/TierConfiguration", order = 0)]
public class TG_SO_TierConfiguration : ScriptableObject
{
    [SerializeField]
    public List<TG_TierRewards> randomBattleTierRewardList;
    public List<TG_TierRewards> eliteBattleTierRewardList;
    public List<TG_TierRewards> bossBattleTierRewardList;

    public int startingYIndex;
    public int endYIndex;
    public int maxRandomBattleTierReward;
    public int maxBossBattleTierReward;
}
