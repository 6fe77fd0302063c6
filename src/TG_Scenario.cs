/*
 * Describes one scenario as an ordered list of sectors, each with a boss ID, custom events pinned
 * to map heights, and lists of boss and elite event IDs, along with a localized title and
 * description. GetCurrentSectorBossID and GetCustomEventFromYPos index sectors from zero, while
 * GetEliteEventID and GetBossEventID subtract one, so they expect sector numbers that start at
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_Scenario
{
    [System.Serializable]
    public class TG_CustomScenarioEvent
    {
        public TG_CustomScenarioEvent(int newIndex, string newEvent_id)
        {
            index = newIndex;
            event_id = newEvent_id;
        }
        public int index;    //The height value in the map, 0 is the bottom
        public string event_id;
    }

    [System.Serializable]
    public class TG_SectorData
    {
        public string bossID = "";
        public List<TG_CustomScenarioEvent> customEventList = new List<TG_CustomScenarioEvent>();
        public List<string> bossEventIds = new List<string>();
        public List<string> eliteEventIds = new List<string>();
    }
    public string scenario_id = "";
    public List<TG_SectorData> sectorDataList = new List<TG_SectorData>();

    public TG_TextContent desc = new TG_TextContent();
    public TG_TextContent title = new TG_TextContent();

    public int GetSectorAmount()
    {
        return sectorDataList.Count;
    }

    public string GetCurrentSectorBossID(int sectorNum)
    {
        if (sectorNum >= sectorDataList.Count)
            return "";

        return sectorDataList[sectorNum].bossID;
    }

    /// <summary>
    /// Returns the first custom event placed at exactly that height, or "" when the sector has none
    /// there.
    /// </summary>
    public string GetCustomEventFromYPos(int sectorNum, int yPos)
    {
        foreach(TG_CustomScenarioEvent customEvent in sectorDataList[sectorNum].customEventList)
        {
            if (customEvent.index == yPos)
                return customEvent.event_id;
        }
        return "";
    }

    public string GetEliteEventID(int currentSectorNum, int currentEliteNum)
    {
        int EliteAmount = sectorDataList[currentSectorNum - 1].eliteEventIds.Count;

        // Elite numbers past the end reuse the last entry: with three elite IDs, a currentEliteNum
        // of 5 returns the third.
        if (currentEliteNum < EliteAmount)
            return sectorDataList[currentSectorNum - 1].eliteEventIds[currentEliteNum];
        else
            return sectorDataList[currentSectorNum - 1].eliteEventIds[EliteAmount - 1];
    }

    public string GetBossEventID(int currentSectorNum)
    {
        // Uses the shared Unity random state; the exclusive integer upper bound gives each boss
        // event an equal chance.
        int rndNumb = Random.Range(0, sectorDataList[currentSectorNum - 1].bossEventIds.Count);
        return sectorDataList[currentSectorNum - 1].bossEventIds[rndNumb];
    }
}
