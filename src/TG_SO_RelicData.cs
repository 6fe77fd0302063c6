/*
 * Describes one relic: display data, shop cost and tier, draft pool and ownership settings, a list
 * of conditions and a list of effects. The relic database sorts it into pools using the tier, pool
 * type, ownership and shop flag. Its effect methods pass each lifecycle call to every effect in
 * list order, so OnStart, OnUpdate and OnEnd reach the effects in the same sequence.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(fileName = "RelicData", menuName = "Data/Relic/Container")]
public class TG_SO_RelicData : ScriptableObject
{
    [SerializeField] string m_RelicID;
    /// <summary>
    /// Tier as used by the relic database: 1 and up places the relic in that tier's bucket, while
    /// values below 1 leave it only in the all-relics lists.
    /// </summary>
    [SerializeField] int m_RelicTier;
    [SerializeField] string m_RelicName;
    [SerializeField] Sprite m_RelicIcon;
    [SerializeField][TextArea] string m_RelicDesc;
    [SerializeField] int m_RelicShopCost;

    [BoxGroup("Shop Properties")][SerializeField] bool m_AppearInShop;
    [SerializeField] List<TG_SO_RelicCondition> m_RequirementList = new List<TG_SO_RelicCondition>();
    [SerializeField] List<TG_SO_RelicEffect> m_RelicEffects;

    [BoxGroup("Draft Properties")][SerializeField] PoolTypes m_PoolType;   // Common/Unlockables)
    [BoxGroup("Draft Properties")][SerializeField] CardOwnership m_CardOwnership;  // Generic or Comm Specific
    /// <summary>
    /// Compared with the commander ID given to the database's in-game pool setup; it is shown in
    /// the inspector only for commander-specific relics.
    /// </summary>
    [BoxGroup("Draft Properties")][ShowIf("m_CardOwnership", CardOwnership.COMM_SPECIFIC)][SerializeField] string ownerCommanderID; // if Comm specific, ID of Commander

    public CardOwnership Card_Ownership { get => m_CardOwnership; set => m_CardOwnership = value; }
    public PoolTypes Pool_Type { get => m_PoolType; set => m_PoolType = value; }
    public string OwnerCommanderID { get => ownerCommanderID; set => ownerCommanderID = value; }


    /// <summary>
    /// The constructor sets neither the tier, the shop flag nor the draft settings, which keep
    /// their defaults.
    /// </summary>
    public TG_SO_RelicData (string m_RelicID, string m_RelicName, Sprite m_RelicIcon, string m_RelicDesc, int m_RelicShopCost, List<TG_SO_RelicCondition> m_RequirementList, List<TG_SO_RelicEffect> m_RelicEffects)
    {
        this.m_RelicID = m_RelicID;
        this.m_RelicName = m_RelicName;
        this.m_RelicIcon = m_RelicIcon;
        this.m_RelicDesc = m_RelicDesc;
        this.m_RelicShopCost = m_RelicShopCost;
        this.m_RequirementList = m_RequirementList;
        this.m_RelicEffects = m_RelicEffects;
    }

    public string RelicID { get => m_RelicID; private set => m_RelicID = value; }
    public int RelicTier { get => m_RelicTier; set => m_RelicTier = value; }
    public string RelicName { get => m_RelicName; private set => m_RelicName = value; }
    public Sprite RelicIcon { get => m_RelicIcon; private set => m_RelicIcon = value; }
    public string RelicDesc { get => m_RelicDesc; private set => m_RelicDesc = value; }
    public int RelicShopCost { get => m_RelicShopCost; private set => m_RelicShopCost = value; }
    private List<TG_SO_RelicCondition> RequirementList { get => m_RequirementList; set => m_RequirementList = value; }
    private List<TG_SO_RelicEffect> RelicEffects { get => m_RelicEffects; set => m_RelicEffects = value; }
    public bool AppearInShop { get => m_AppearInShop; set => m_AppearInShop = value; }

    public bool IsRequirementsMeets()
    {
        // An empty requirement list passes; the first failing condition ends the loop, so later
        // conditions are not evaluated.
        for (int i = 0; i < m_RequirementList.Count; i++)
        {
            if (m_RequirementList[i].IsConditionMeet() == false)
            {
                return false;
            }
        }
        return true;
    }

    public void StartRelicEffects()
    {
        for (int i = 0; i < RelicEffects.Count; i++)
        {
            RelicEffects[i].OnStart();
        }
    }

    public void UpdateRelicEffects()
    {
        for (int i = 0; i < RelicEffects.Count; i++)
        {
            RelicEffects[i].OnUpdate();
        }
    }

    /// <summary>
    /// Ends effects in the same order they were started.
    /// </summary>
    public void EndRelicEffects()
    {
        for (int i = 0; i < RelicEffects.Count; i++)
        {
            RelicEffects[i].OnEnd();
        }
    }
}
