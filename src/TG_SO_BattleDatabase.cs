/*
 * Stores every battle definition in one asset and offers two lookups: a random pick among battles
 * flagged for random use in a given biome and tier, and an exact search by battle ID.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "TG_SO_BattleDatabase", menuName = "Database/Battle Database")]
public class TG_SO_BattleDatabase : ScriptableObject
{

    [SerializeField]
    private List<TG_BattleData> m_BattleDataList;

    public List<TG_BattleData> BattleDataList { get => m_BattleDataList; set => m_BattleDataList = value; }

    public TG_BattleData GetRandomBattleData(int tier, TG_Biome biome)
    {
        List<TG_BattleData> possibleBattleDataList = new List<TG_BattleData>();
        foreach (TG_BattleData battleData in BattleDataList)
        {
            if (battleData.biome == biome && battleData.isRandomBattle)
            {
                // A tier of 0 or below turns off the tier filter, so every random battle in the
                // biome qualifies.
                if(tier>0)
                {
                    if (battleData.tier == tier)
                    {
                        possibleBattleDataList.Add(battleData);
                    }
                }
                else
                {
                    possibleBattleDataList.Add(battleData);
                }
            }
        }
        // If no battle matches, the candidate list is empty, Range(0, 0) returns 0, and the
        // indexer throws.
        int randomValue = Random.Range(0, possibleBattleDataList.Count);

        return possibleBattleDataList[randomValue];
    }
    public TG_BattleData GetBattleDataByID(string id)
    {
        foreach (TG_BattleData battleData in BattleDataList)
        {
            // Returns the first match in list order, or null when no ID matches.
            if (battleData.battleID == id) return battleData;
        }

        return null;
    }
}
