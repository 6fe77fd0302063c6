/*
 * Holds the state of one run and is serialized as a save: commander, souls, health, map progress,
 * seen events, run statistics and the owned squads, spells, utilities and relics. Card lists are
 * changed through add, upgrade, replace and discard methods that find entries by unique ID, card
 * ID, archetype or index. Adds, upgrades and downgrades draw from one shared counter through
 * AssignMiscDataToSaveData, so each such card gets the next sort order and a matching unique ID
 * string. SaveNodeData flattens the map into serializable NodeDataColumn lists, and GetNodeData
 * rebuilds a jagged array from them using the mapWidth recorded at save time.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_GameData
{
    public string saveDataName; // For display on the load game ui and for the file name.
    public string versionNumber; // For display on the load game ui and for the file name.
    [SerializeField] string commanderID = null;
    [SerializeField] int souls = 0;
    [SerializeField] int health = 0;
    [SerializeField] int maxHealth = 0;

    [SerializeField] bool showTutorial;

    [SerializeField] string startingEventPassage;
    [SerializeField] string currentScenarioID;
    [SerializeField] int sectorNum = 0;
    [SerializeField] int eliteEventEncountered = 0;

    /// <summary>
    /// Stays (-1, -1) until SetLastNodePosition stores a real node; the constructor sets the same
    /// value again.
    /// </summary>
    public Vector2 lastNodePosition = new Vector2(-1, -1);
    public int randomSeed = -1;

    /// <summary>
    /// Rows of saved map nodes written by SaveNodeData; while null, GetNodeData returns null.
    /// </summary>
    public List<NodeDataColumn> currentNodeDataList;

    [SerializeField] List<TG_SquadSaveData> m_SquadSaveData = new List<TG_SquadSaveData>();
    public int Souls { get => souls; set => souls = value; }
    public int Health { get => health; set => health = value; }
    public int MaxHealth { get => maxHealth; set => maxHealth = value; }
    public List<TG_SquadSaveData> SquadSaveData { get => m_SquadSaveData; set => m_SquadSaveData = value; }
    public List<TG_SpellSaveData> SpellSaveData { get => m_SpellSaveData; set => m_SpellSaveData = value; }
    public List<TG_RelicSaveData> RelicSaveData { get => m_RelicSaveData; set => m_RelicSaveData = value; }
    public List<TG_UtilitySaveData> UtilitySaveData { get => m_UtilitySaveData; set => m_UtilitySaveData = value; }

    public string CommanderID { get => commanderID; set => commanderID = value; }

    public List<string> seenRandomEvents;
    public List<string> seenBattleEvents;
    /// <summary>
    /// Visited node positions, kept by AddPassedNode with y strictly increasing.
    /// </summary>
    public List<Vector2> passedNodes = new List<Vector2>();
    public bool interactedWithNode = false;
    /// <summary>
    /// Length of row 0 at save time; GetNodeData sizes every rebuilt row with it.
    /// </summary>
    public int mapWidth;
    public int mapHeight;

    [SerializeField] List<TG_SpellSaveData> m_SpellSaveData = new List<TG_SpellSaveData>();
    [SerializeField] List<TG_UtilitySaveData> m_UtilitySaveData = new List<TG_UtilitySaveData>();
    [SerializeField] string m_ChosenStartingRelicID = "";
    [SerializeField] List<TG_RelicSaveData> m_RelicSaveData = new List<TG_RelicSaveData>();
    [SerializeField] float m_PlayTime;
    [SerializeField] int m_BattleAmount_Count;
    [SerializeField] int m_RestAmount_Count;
    [SerializeField] int m_UpgradesDone_Count;
    /// <summary>
    /// Counter behind each card's sort order and unique ID; it is only ever incremented and is
    /// serialized, so IDs keep counting up after a reload.
    /// </summary>
    [SerializeField] int lastDeckCardAcquiredOrderNumber;
    [SerializeField] List<string> m_UnlockedDraftableSquadCardId = new List<string>();
    [SerializeField] List<string> m_UnlockedDraftableSpellCardId = new List<string>();
    [SerializeField] List<string> m_UnlockedDraftableUtilityCardId = new List<string>();
    [SerializeField] List<string> m_UnlockedDraftableRelicCardId = new List<string>();
    public string ChosenStartingRelicID { get => m_ChosenStartingRelicID; set => m_ChosenStartingRelicID = value; }
    public float PlayTime { get => m_PlayTime; set => m_PlayTime = value; }
    public int BattleAmount_Count { get => m_BattleAmount_Count; set => m_BattleAmount_Count = value; }
    public int RestAmount_Count { get => m_RestAmount_Count; set => m_RestAmount_Count = value; }
    public int UpgradesDone_Count { get => m_UpgradesDone_Count; set => m_UpgradesDone_Count = value; }
    public List<string> UnlockedDraftableSquadCardId { get => m_UnlockedDraftableSquadCardId; set => m_UnlockedDraftableSquadCardId = value; }
    public List<string> UnlockedDraftableSpellCardId { get => m_UnlockedDraftableSpellCardId; set => m_UnlockedDraftableSpellCardId = value; }
    public List<string> UnlockedDraftableUtilityCardId { get => m_UnlockedDraftableUtilityCardId; set => m_UnlockedDraftableUtilityCardId = value; }
    public List<string> UnlockedDraftableRelicCardId { get => m_UnlockedDraftableRelicCardId; set => m_UnlockedDraftableRelicCardId = value; }
    public bool ShowTutorial { get => showTutorial; set => showTutorial = value; }
    public string StartingEventPassage { get => startingEventPassage; set => startingEventPassage = value; }
    public string CurrentScenarioID { get => currentScenarioID; set => currentScenarioID = value; }
    public int SectorNum { get => sectorNum; set => sectorNum = value; }
    public int EliteEventEncounteredThisSector { get => eliteEventEncountered; set => eliteEventEncountered = value; }

    [System.Serializable]
    public class NodeDataColumn
    {
        public List<TG_NodeData> nodeDataList = new List<TG_NodeData>();
    }

    /// <summary>
    /// Sectors count from 1, and the seen-event lists exist from construction so the Add methods
    /// can call Contains on them.
    /// </summary>
    public TG_GameData()
    {
        lastNodePosition = new Vector2(-1, -1);
        SectorNum = 1;
        EliteEventEncounteredThisSector = 0;
        seenRandomEvents = new List<string>();
        seenBattleEvents = new List<string>();
    }

    #region Event related
    /// <summary>
    /// IDs already present are skipped, so each event ID appears once.
    /// </summary>
    public void AddSeenRandomEvents(string eventID)
    {
        if (!seenRandomEvents.Contains(eventID))
        {
            seenRandomEvents.Add(eventID);
        }
    }

    public void AddSeenBattleEvents(string eventID)
    {
        if (!seenBattleEvents.Contains(eventID))
        {
            seenBattleEvents.Add(eventID);
        }
    }

    /// <summary>
    /// Moving on resets the per-sector elite count; e.g. sector 2 with 1 elite becomes sector 3
    /// with 0.
    /// </summary>
    public void ChangeSector()
    {
        SectorNum++;
        EliteEventEncounteredThisSector = 0;

    }

    public void AddEliteEncountered()
    {
        EliteEventEncounteredThisSector++;
    }
    #endregion

    /// <summary>
    /// The first node is always recorded; after that a node is added only if its y is greater than
    /// the last recorded one, so after (2, 3) a node at (1, 3) or (0, 2) is ignored while (4, 4) is
    /// kept.
    /// </summary>
    public void AddPassedNode(Vector2 nodeIndex)
    {
        if (passedNodes.Count > 0)
        {
            if (passedNodes[passedNodes.Count - 1].y < nodeIndex.y) //Prevent going back in the path.
            {
                passedNodes.Add(nodeIndex);
            }
        }
        else
        {
            passedNodes.Add(nodeIndex);
        }
    }

    /// <summary>
    /// Relics are not counted as deck cards.
    /// </summary>
    public int GetDeckCardAmount()
    {
        return SquadSaveData.Count + SpellSaveData.Count + UtilitySaveData.Count;
    }

    /// <summary>
    /// Each discard removes at most one card, the last in its list with that card ID, so one call
    /// drops up to three cards, one per list; relics are untouched.
    /// </summary>
    public void DiscardCardByID(string id)
    {
        DiscardSquadByCardId(id);
        DiscardSpellByCardId(id);
        DiscardUtilityByCardId(id);
    }

    public bool CheckIfPlayerHaveSquadWithSameArchetype(TG_SO_UnitArchetype archetype)
    {
        foreach (TG_SquadSaveData squadSaveData in SquadSaveData)
        {
            if (squadSaveData.SquadArchetype == archetype) return true;
        }

        return false;

    }

    /// <summary>
    /// Returns the first squad with that archetype, or null when none matches.
    /// </summary>
    public TG_SquadSaveData GetSaveDataWithSameArchetype(TG_SO_UnitArchetype archetype)
    {
        foreach (TG_SquadSaveData squadSaveData in SquadSaveData)
        {
            if (squadSaveData.SquadArchetype == archetype) return squadSaveData;
        }

        return null;
    }

    /// <summary>
    /// Searches squads, then spells, then utilities, and returns the first entry whose unique ID
    /// matches, or null; relics are not searched even though AddRelic gives them unique IDs too.
    /// </summary>
    public TG_DeckCardSaveData GetSaveDataByUniqueID(string uniqueID)
    {
        foreach (TG_SquadSaveData squadSaveData in SquadSaveData)
        {
            if (squadSaveData.inventoryMiscData.uniqueID == uniqueID) return squadSaveData;
        }

        foreach (TG_SpellSaveData spellSaveData in SpellSaveData)
        {
            if (spellSaveData.inventoryMiscData.uniqueID == uniqueID) return spellSaveData;
        }

        foreach (TG_UtilitySaveData utilitySaveData in UtilitySaveData)
        {
            if (utilitySaveData.inventoryMiscData.uniqueID == uniqueID) return utilitySaveData;
        }

        return null;
    }

    /// <summary>
    /// The counter serves as both sort order and unique ID, then advances; e.g. with the counter at
    /// 7 the card gets sort order 7 and ID "7", and the next card gets 8.
    /// </summary>
    public void AssignMiscDataToSaveData(TG_DeckCardSaveData deckCardSaveData)
    {

        deckCardSaveData.AssignMiscData(lastDeckCardAcquiredOrderNumber, lastDeckCardAcquiredOrderNumber.ToString());
        lastDeckCardAcquiredOrderNumber++;
    }

    #region TG_SO_SquadData
    /// <summary>
    /// Card ID and archetype come from the data asset, the seed from the caller, and the entry is
    /// appended with fresh misc data.
    /// </summary>
    public void AddSquad(TG_SO_SquadData squadData, int randomSeed)
    {
        string newSquadID = squadData.CardID;
        TG_SO_UnitArchetype newSquadArchetype = squadData.Archetype;
        TG_SquadSaveData newSquadSaveData = new TG_SquadSaveData(newSquadID, newSquadArchetype, randomSeed);
        AssignMiscDataToSaveData(newSquadSaveData);
        SquadSaveData.Add(newSquadSaveData);
    }

    /// <summary>
    /// Swaps the squad whose unique ID matches for a new entry built from newSquadData; the old
    /// random seed carries over, but the unique ID and sort order are new, so the old ID no longer
    /// finds it. Nothing happens when no squad matches.
    /// </summary>
    public void UpgradeSquad(string squadUniqueID, TG_SO_SquadData newSquadData)
    {
        for (int i = 0; i < m_SquadSaveData.Count; i++)
        {
            if (m_SquadSaveData[i].inventoryMiscData.uniqueID == squadUniqueID)
            {
                TG_SquadSaveData newSaveData = new TG_SquadSaveData(newSquadData.CardID, newSquadData.Archetype, m_SquadSaveData[i].RandomSeed);
                AssignMiscDataToSaveData(newSaveData);
                SquadSaveData[i] = newSaveData;
                return;
            }
        }
        return;
    }

    /// <summary>
    /// Changes only the first squad with that archetype. Like an upgrade, the replacement gets a new
    /// unique ID and sort order.
    /// </summary>
    public void DowngradeSquad(TG_SO_UnitArchetype downgradeUnitArchetype, TG_SO_SquadData newSquadData)
    {
        for (int i = 0; i < m_SquadSaveData.Count; i++)
        {
            if (m_SquadSaveData[i].SquadArchetype == downgradeUnitArchetype)
            {
                // The replaced squad's random seed is kept.
                TG_SquadSaveData newSaveData = new TG_SquadSaveData(newSquadData.CardID, newSquadData.Archetype, m_SquadSaveData[i].RandomSeed);
                AssignMiscDataToSaveData(newSaveData);
                SquadSaveData[i] = newSaveData;
                return;
            }
        }
    }

    public void UpgradeRandomOwnedSquad()
    {
        int randomSquadDataIndex = Random.Range(0, SquadSaveData.Count);

    }
    /// <summary>
    /// Uses the caller's seed rather than the old entry's; an index outside the list throws from
    /// the List indexer.
    /// </summary>
    public void ReplaceSquadByIndex(int squadIndex, TG_SO_SquadData squadData, int randomSeed)
    {
        TG_SquadSaveData newSquadSaveData = new TG_SquadSaveData(squadData.CardID, squadData.Archetype, randomSeed);
        SquadSaveData[squadIndex] = newSquadSaveData;
    }

    /// <summary>
    /// Matches the first squad by card ID rather than unique ID and keeps that squad's seed.
    /// </summary>
    public void ReplaceSquadByID(string oldSquadID, TG_SO_SquadData newSquadData)
    {
        for (int i = 0; i < SquadSaveData.Count; i++)
        {
            if (SquadSaveData[i].CardID == oldSquadID)
            {
                SquadSaveData[i] = new TG_SquadSaveData(newSquadData.CardID, newSquadData.Archetype, SquadSaveData[i].RandomSeed);
                return;
            }
        }
    }

    /// <summary>
    /// Scans from the end and stops at the first hit, so at most one squad is removed.
    /// </summary>
    public void DiscardSquadByUniqueId(string squadUniqueID)
    {
        for (int i = SquadSaveData.Count - 1; i >= 0; i--)
        {
            if (SquadSaveData[i].inventoryMiscData.uniqueID == squadUniqueID)
            {
                SquadSaveData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// When several squads share a card ID, the one nearest the end of the list is removed.
    /// </summary>
    public void DiscardSquadByCardId(string squadCardID)
    {
        for (int i = SquadSaveData.Count - 1; i >= 0; i--)
        {
            if (SquadSaveData[i].CardID == squadCardID)
            {
                SquadSaveData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so any index from 0 to Count-1 can be
    /// picked; the list must not be empty, or index 0 is out of range.
    /// </summary>
    public string GetRandomOwnedSquadId()
    {
        int randomSquadIndex = Random.Range(0, SquadSaveData.Count);
        return SquadSaveData[randomSquadIndex].CardID;
    }

    /// <summary>
    /// Builds a new list with one card ID per squad, duplicates included.
    /// </summary>
    public List<string> GetAllOwnedSquadId()
    {
        List<string> result = new List<string>();
        foreach (TG_SquadSaveData squadSaveData in m_SquadSaveData)
        {
            result.Add(squadSaveData.CardID);
        }

        return result;
    }
    /// <summary>
    /// Returns the stored list itself, so changes made by the caller change the save data.
    /// </summary>
    public List<TG_SquadSaveData> GetAllOwnedSquadSaveData()
    {
        return m_SquadSaveData;
    }

    #endregion

    #region TG_SO_SpellData
    /// <summary>
    /// Appended with the caller's seed and fresh misc data from the shared counter.
    /// </summary>
    public void AddSpell(TG_SO_SpellData spellData, int randomSeed)
    {
        TG_SpellSaveData newSpellSaveData = new TG_SpellSaveData(spellData.CardID, randomSeed);
        AssignMiscDataToSaveData(newSpellSaveData);
        SpellSaveData.Add(newSpellSaveData);
    }

    /// <summary>
    /// Works like UpgradeSquad for spells: the seed stays, the unique ID and sort order are new,
    /// and an unmatched ID does nothing.
    /// </summary>
    public void UpgradeSpell(string spellUniqueIndex, TG_SO_SpellData newSpellData)
    {
        for (int i = 0; i < m_SpellSaveData.Count; i++)
        {
            if (m_SpellSaveData[i].inventoryMiscData.uniqueID == spellUniqueIndex)
            {
                TG_SpellSaveData newSaveData = new TG_SpellSaveData(newSpellData.CardID, m_SpellSaveData[i].RandomSeed);
                AssignMiscDataToSaveData(newSaveData);
                SpellSaveData[i] = newSaveData;
                return;
            }
        }
        return;
    }

    /// <summary>
    /// Removes at most one spell, the last with that unique ID.
    /// </summary>
    public void DiscardSpellByUniqueId(string spellUniqueID)
    {
        for (int i = SpellSaveData.Count - 1; i >= 0; i--)
        {
            if (SpellSaveData[i].inventoryMiscData.uniqueID == spellUniqueID)
            {
                SpellSaveData.RemoveAt(i);
                return;
            }
        }
    }

    public void DiscardSpellByCardId(string spellCardID)
    {
        for (int i = SpellSaveData.Count - 1; i >= 0; i--)
        {
            if (SpellSaveData[i].CardID == spellCardID)
            {
                SpellSaveData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// The live list, not a copy.
    /// </summary>
    public List<TG_SpellSaveData> GetAllOwnedSpellSaveData()
    {
        return m_SpellSaveData;
    }
    public List<string> GetAllOwnedSpellId()
    {
        List<string> result = new List<string>();
        foreach (TG_SpellSaveData spellData in m_SpellSaveData)
        {
            result.Add(spellData.CardID);
        }

        return result;
    }
    #endregion

    #region TG_SO_UtilityCardData
    public void AddUtility(TG_SO_UtilityCardData utilityCardData, int randomSeed)
    {
        TG_UtilitySaveData newUtilitySaveData = new TG_UtilitySaveData(utilityCardData.CardID, randomSeed);
        AssignMiscDataToSaveData(newUtilitySaveData);
        UtilitySaveData.Add(newUtilitySaveData);
    }

    /// <summary>
    /// Works like UpgradeSquad for utilities: the seed carries over and the misc data is renewed.
    /// </summary>
    public void UpgradeUtility(string utilityUniqueIndex, TG_SO_UtilityCardData newUtilityCardData)
    {
        for (int i = 0; i < UtilitySaveData.Count; i++)
        {
            if (UtilitySaveData[i].inventoryMiscData.uniqueID == utilityUniqueIndex)
            {
                TG_UtilitySaveData newSaveData = new TG_UtilitySaveData(newUtilityCardData.CardID, UtilitySaveData[i].RandomSeed);
                AssignMiscDataToSaveData(newSaveData);
                UtilitySaveData[i] = newSaveData;
                return;
            }
        }
        return;
    }

    public void DiscardUtilityByUniqueId(string utilityUniqueID)
    {
        for (int i = UtilitySaveData.Count - 1; i >= 0; i--)
        {
            if (UtilitySaveData[i].inventoryMiscData.uniqueID == utilityUniqueID)
            {
                UtilitySaveData.RemoveAt(i);
                return;
            }
        }
    }

    public void DiscardUtilityByCardId(string utilityCardID)
    {
        for (int i = UtilitySaveData.Count - 1; i >= 0; i--)
        {
            if (UtilitySaveData[i].CardID == utilityCardID)
            {
                UtilitySaveData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// The live list, not a copy.
    /// </summary>
    public List<TG_UtilitySaveData> GetAllOwnedUtilitySaveData()
    {
        return m_UtilitySaveData;
    }

    public List<string> GetAllOwnedUtilityId()
    {
        List<string> result = new List<string>();
        foreach (TG_UtilitySaveData utilityCardData in UtilitySaveData)
        {
            result.Add(utilityCardData.CardID);
        }

        return result;
    }
    #endregion

    #region TG_SO_RelicData
    /// <summary>
    /// Relics have no seed, but they still take a sort order and unique ID from the shared counter,
    /// which DiscardRelicById matches against.
    /// </summary>
    public void AddRelic(TG_SO_RelicData relicData)
    {
        TG_RelicSaveData newRelicSaveData = new TG_RelicSaveData(relicData.RelicID);
        AssignMiscDataToSaveData(newRelicSaveData);
        RelicSaveData.Add(newRelicSaveData);
    }

    /// <summary>
    /// Matches the unique ID from the misc data, not RelicID, and removes at most one relic.
    /// </summary>
    public void DiscardRelicById(string relicUniqueID)
    {
        for (int i = RelicSaveData.Count - 1; i >= 0; i--)
        {
            if (RelicSaveData[i].inventoryMiscData.uniqueID == relicUniqueID)
            {
                RelicSaveData.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// The live list, not a copy.
    /// </summary>
    public List<TG_RelicSaveData> GetAllOwnedRelicSaveData()
    {
        return m_RelicSaveData;
    }

    public List<string> GetAllOwnedRelicId()
    {
        List<string> result = new List<string>();
        foreach (TG_RelicSaveData relicSaveData in m_RelicSaveData)
        {
            result.Add(relicSaveData.RelicID);
        }

        return result;
    }

    /// <summary>
    /// Compares RelicID, not the unique ID.
    /// </summary>
    public bool CheckIfOwnRelic(string relicID)
    {
        foreach (TG_RelicSaveData relicSaveData in m_RelicSaveData)
        {
            if (relicSaveData.RelicID == relicID) return true;
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Writes one NodeDataColumn per outer index of nodeArray and copies only non-null nodes, so a
    /// row [A, null, B] is saved as [A, B]. mapHeight is the outer length and mapWidth the length
    /// of row 0, so the array needs at least one row.
    /// </summary>
    public void SaveNodeData(TG_Node[][] nodeArray)
    {
        // Replaces any previously saved map rather than merging into it.
        currentNodeDataList = new List<NodeDataColumn>();

        for (int i = 0; i < nodeArray.Length; i++)
        {
            currentNodeDataList.Add(new NodeDataColumn());
        }

        for (int i = 0; i < nodeArray.Length; i++)
        {
            for (int j = 0; j < nodeArray[i].Length; j++)
            {
                if (nodeArray[i][j] != null)
                {
                    currentNodeDataList[i].nodeDataList.Add(nodeArray[i][j].nodeData);
                }
            }
        }
        mapWidth = nodeArray[0].Length;
        mapHeight = nodeArray.Length;
    }

    /// <summary>
    /// Rebuilds one row per saved column, each mapWidth long, with null where nothing was saved.
    /// Each node goes to the cell named by its own NodeYIndex and NodeXIndex, not by its place in
    /// the list, so the saved [A, B] returns to indices 0 and 2 if those are their X indices.
    /// </summary>
    public TG_NodeData[][] GetNodeData()
    {
        if (currentNodeDataList == null) return null;
        TG_NodeData[][] convertedNodeData = new TG_NodeData[currentNodeDataList.Count][];
        for (int i = 0; i < currentNodeDataList.Count; i++)
        {
            convertedNodeData[i] = new TG_NodeData[mapWidth];
        }

        for (int i = 0; i < currentNodeDataList.Count; i++) //Per Column
        {
            foreach (TG_NodeData nodeData in currentNodeDataList[i].nodeDataList)
            {
                convertedNodeData[nodeData.NodeYIndex][nodeData.NodeXIndex] = nodeData;
            }
        }

        return convertedNodeData;
    }

    public void SetLastNodePosition(int x, int y)
    {
        lastNodePosition = new Vector2(x, y);
    }

    /// <summary>
    /// Floors at zero: 3 souls plus -5 gives 0.
    /// </summary>
    public void AddSouls(int amount)
    {
        souls += amount;
        if (souls < 0) souls = 0;
    }

    /// <summary>
    /// Caps at maxHealth: 8 health with max 10 plus 5 gives 10; no lower bound is applied.
    /// </summary>
    public void AddHealth(int amount)
    {
        health += amount;
        if (health > maxHealth) health = maxHealth;
    }

    /// <summary>
    /// A positive amount also heals by the same amount (max 10 and health 6, plus 4, gives 14 and
    /// 10); a negative amount lowers only the cap and leaves health as it is.
    /// </summary>
    public void AddMaxHealth(int amount)
    {
        maxHealth += amount;
        if (amount > 0) health += amount;
    }
}
