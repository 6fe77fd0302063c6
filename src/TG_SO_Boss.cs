/*
 * Holds a boss's ID, name, sprite, one pool of boss battle IDs and a list of elite battle ID pools
 * indexed by tier, with tier N stored at index N - 1. The Add methods create pools lazily and grow
 * the tier list as needed, and the GetRandom methods return a uniformly random ID from one pool.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_Boss", menuName = "Data/Boss")]
public class TG_SO_Boss : ScriptableObject
{
    [SerializeField]
    private string bossID;
    [SerializeField]
    private string bossName;
    [SerializeField]
    private string bossEventPassageName;
    [SerializeField]
    private Sprite bossSprite;


    [SerializeField]
    private IDList bossBattleIDList;

    [SerializeField]
    private List<IDList> eliteBattleIDList;



    public string BossID { get => bossID; set => bossID = value; }
    public string BossName { get => bossName; set => bossName = value; }
    public Sprite BossSprite { get => bossSprite; set => bossSprite = value; }
    public IDList BossBattleIDList { get => bossBattleIDList; set => bossBattleIDList = value; }
    public List<IDList> EliteBattleIDList { get => eliteBattleIDList; set => eliteBattleIDList = value; }

    public void AddBossBattle(string bossBattleID)
    {
        if(BossBattleIDList == null)
        {
            BossBattleIDList = new IDList();
        }
        BossBattleIDList.idList.Add(bossBattleID);
    }

    public void AddEliteBattle(string eliteBattleID, int tier)
    {
        if(EliteBattleIDList == null)
        {
            EliteBattleIDList = new List<IDList>();
        }

        // Pads the list with empty pools up to the tier count, e.g. tier 3 on an empty list adds
        // three pools and the ID goes into index 2, so tier is expected to be 1 or more.
        while(EliteBattleIDList.Count < tier)
        {
            EliteBattleIDList.Add(new IDList());
        }

        EliteBattleIDList[tier - 1].idList.Add(eliteBattleID);
    }

    public string GetRandomBossBattle()
    {
        
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Count - 1 and the pool needs at least one ID.
        int randomIndex = Random.Range(0, bossBattleIDList.idList.Count);
        return bossBattleIDList.idList[randomIndex];
    }
    public string GetRandomEliteBattle(int tier)
    {
        // A tier above the highest stored tier is clamped down to it, e.g. tier 5 with 3 pools
        // reads from index 2.
        if(EliteBattleIDList.Count < tier)
        {
            tier = EliteBattleIDList.Count;
        }

        int randomIndex = Random.Range(0, eliteBattleIDList[tier - 1].idList.Count);
        return eliteBattleIDList[tier - 1].idList[randomIndex];

    }

    /// <summary>
    /// Wrapping the list in a serializable class lets Unity serialize the list of lists in
    /// EliteBattleIDList, which it cannot do with nested lists directly.
    /// </summary>
    [System.Serializable]
    public class IDList
    {
        public List<string> idList = new List<string>();
    }
}
