/*
 * Stores all event passages for the game in one list, plus separate lists of starter event IDs for
 * the story, random, battle, shop and boss pools. Each Add method scans its list and, on a
 * duplicate ID, logs a message and keeps the existing entry instead of adding. Lookups scan
 * allEventPassages linearly by event_id, and ClearDatabase empties every list so the asset can be
 * refilled.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "EventDatabase", menuName = "Database/EventDatabase")]
public class TG_SO_EventDatabase : ScriptableObject
{
    /// <summary>
    /// Removes the entries from all six lists; the list objects themselves stay allocated.
    /// </summary>
    public void ClearDatabase()
    {
        //Delete all passages
        storyEventStarterPassagesID.Clear();
        randomEventStarterPassagesID.Clear();
        battleEventStarterPassagesID.Clear();
        shopEventStarterPassagesID.Clear();
        bossEventStarterPassagesID.Clear();
        allEventPassages.Clear();
    }

    /// <summary>
    /// The duplicate check is an exact string comparison, so IDs differing only in case are both
    /// kept.
    /// </summary>
    public void AddRandomEventStarterID(string eventID)
    {
        foreach (string eventId in randomEventStarterPassagesID)
        {
            if (eventId == eventID)
            {
                Debug.Log("Conflicting ID in random events!");
                return;
            }
        }
        randomEventStarterPassagesID.Add(eventID);
    }

    public void AddBattleEventStarterID(string eventID)
    {
        foreach (string eventId in battleEventStarterPassagesID)
        {
            if (eventId == eventID)
            {
                Debug.Log("Conflicting ID in battle events!");
                return;
            }
        }
        battleEventStarterPassagesID.Add(eventID);
    }

    public void AddShopEventStarterID(string eventID)
    {
        foreach (string eventId in shopEventStarterPassagesID)
        {
            if (eventId == eventID)
            {
                Debug.Log("Conflicting ID in battle events!");
                return;
            }
        }
        shopEventStarterPassagesID.Add(eventID);
    }

    public void AddStoryEventStarterID(string eventID)
    {
        foreach (string eventId in storyEventStarterPassagesID)
        {
            if (eventId == eventID)
            {
                Debug.Log("Conflicting ID in battle events!");
                return;
            }
        }
        storyEventStarterPassagesID.Add(eventID);
    }
    public void AddBossEventStarterID(string eventID)
    {
        foreach (string eventId in bossEventStarterPassagesID)
        {
            if (eventId == eventID)
            {
                Debug.Log("Conflicting ID in battle events!");
                return;
            }
        }
        bossEventStarterPassagesID.Add(eventID);
    }

    /// <summary>
    /// Uniqueness is by event_id only; a second passage with the same ID is dropped even if its
    /// contents differ.
    /// </summary>
    public void AddEventPassage(TG_Event newEventPassage)
    {
        foreach (TG_Event eventPassage in allEventPassages)
        {
            if (eventPassage.event_id == newEventPassage.event_id)
            {
                Debug.Log("Conflicting ID in events!");
                return;
            }
        }
        allEventPassages.Add(newEventPassage);
    }

    /// <summary>
    /// Uses the same exact comparison as AddEventPassage, so a true here means AddEventPassage
    /// would reject a passage with that ID.
    /// </summary>
    public bool CheckIfEventWithSameIDExist(string id)
    {
        foreach (TG_Event eventData in allEventPassages)
        {
            if (eventData.event_id == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only checks the random pool; the same ID may still exist in other pools or in
    /// allEventPassages.
    /// </summary>
    public bool CheckIfRandomEventWithSameIDExist(string id)
    {
        foreach (string eventId in randomEventStarterPassagesID)
        {
            if (eventId == id)
            {
                return true;
            }
        }

        return false;
    }

    public bool CheckIfBattleEventWithSameIDExist(string id)
    {
        foreach (string eventId in battleEventStarterPassagesID)
        {
            if (eventId == id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first passage whose event_id matches, or null when none does.
    /// </summary>
    public TG_Event GetEventWithIDFromPool_All(string id)
    {
        foreach (TG_Event eventData in allEventPassages)
        {
            if (eventData.event_id == id)
            {
                return eventData;
            }
        }
        return null;
    }
    /// <summary>
    /// Starter lists hold only IDs; the passages themselves can be found in allEventPassages, for
    /// example with GetEventWithIDFromPool_All.
    /// </summary>
    public List<string> storyEventStarterPassagesID = new List<string>();

    public List<string> randomEventStarterPassagesID = new List<string>();    //Random Event pool
    public List<string> battleEventStarterPassagesID = new List<string>();    //Elite Event pool
    public List<string> shopEventStarterPassagesID = new List<string>();      //Shop Event pool
    public List<string> bossEventStarterPassagesID = new List<string>();      //Boss Event pool

    public List<TG_Event> allEventPassages = new List<TG_Event>();
}
