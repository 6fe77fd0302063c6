/*
 * Holds the serializable data for one story event: localized title and dialog, a portrait, battle
 * and shop data holding outcome IDs, commands, and the choices the player can pick. Each choice
 * carries requirement tags, its own text and a weighted list of target event IDs.
 * GetRandomOutcomeEventID turns those weights into one picked ID using a caller-supplied seed, so
 * the same seed and list give the same result.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_Event
{
    [System.Serializable]
    public class TargetEvent
    {
        public string targetEventId;
        public int chance;
    }

    [System.Serializable]
    public class EventChoice
    {
        public List<string> requirementTags;

        public TG_TextContent choiceDialog = new TG_TextContent();

        //Outcomes
        public List<TargetEvent> targetEvents;


        /// <summary>
        /// Weighted pick: each target gets a consecutive range as wide as its chance. Example:
        /// chances 30 and 70 give ranges starting at 0 and 30, MaxRange ends at 100, and a draw of
        /// 45 lands in the second; the first range that reports a match wins. With no targets the
        /// temp list is empty and the result stays "".
        /// </summary>
        public string GetRandomOutcomeEventID(int randomSeed)
        {
            string outputEventId = "";
            List<TG_EventChancesTempContainer> tempEventChancesTempList = new List<TG_EventChancesTempContainer>();

            //Construct a list that contain minmax range
            int MaxRange = 0;
            foreach (TargetEvent targetEvent in targetEvents)
            {
                TG_EventChancesTempContainer tempEvent = new TG_EventChancesTempContainer
                {
                    eventId = targetEvent.targetEventId,
                    minMax = new TG_MinMax(MaxRange, targetEvent.chance + MaxRange)
                };
                tempEventChancesTempList.Add(tempEvent);
                MaxRange += targetEvent.chance;
            }

            //Calculate random number
            var oldState = UnityEngine.Random.state;
            // The global Unity random state, saved just above, is restored after the draw, so
            // seeding here does not shift random numbers used elsewhere.
            UnityEngine.Random.InitState(randomSeed);
            // The integer overload excludes the upper bound, so draws run from 0 to MaxRange - 1.
            int rndNumb = Random.Range(0, MaxRange);
            UnityEngine.Random.state = oldState;

            //Calculate which one to select
            foreach(TG_EventChancesTempContainer tempEvent in tempEventChancesTempList)
            {
                if (tempEvent.minMax.CheckIfNumberIsBetweenMinMax(rndNumb))
                {
                    outputEventId = tempEvent.eventId;
                    break;
                }
            }

            return outputEventId;
        }

        public List<TargetEvent> GetAllOutcomeTargetEventList()
        {
            return targetEvents;
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later edits to that list show up
        /// here.
        /// </summary>
        public void AddTargetEventBulk(List<TargetEvent> targetEventList)
        {
            targetEvents = targetEventList;
        }

        public struct TG_EventChancesTempContainer
        {
            public string eventId;
            public TG_MinMax minMax;
        }
    }

    public string event_id;
    public int tier;

    public TG_TextContent title = new TG_TextContent();
    public TG_TextContent dialog = new TG_TextContent();

    public Portrait eventPortrait;
    public string eventImageString = "";

    public class Portrait
    {
        public string portraitID;
        public PortraitType portraitType;

        public Portrait(string newPortraitID, PortraitType newPortraitType)
        {
            portraitID = newPortraitID;
            portraitType = newPortraitType;
        }
    }

    public enum PortraitType
    {
        STATIC,
        ANIM
    }

    public List<EventChoice> eventChoices = new List<EventChoice>();
    public List<string> eventCommands;

    //Battle
    public Battle battle;
    public class Battle
    {
        public string _battleID = "";
        public string _winID = "";
        public string _loseID = "";

        public Battle(string battleID, string winID, string loseID)
        {
            _battleID = battleID;
            _winID = winID;
            _loseID = loseID;
        }
    }

    //BOSS
    public class Boss
    {
        public TG_SO_Boss _bossData;
        public string _winID = "";
        public string _loseID = "";

        public Boss(TG_SO_Boss bossData, string winID, string loseID)
        {
            _bossData = bossData;
            _winID = winID;
            _loseID = loseID;
        }
    }


    //Shop
    public Shop shop;
    public class Shop
    {
        public string _buyID = "";
        public string _noBuyID = "";

        public Shop(string buyID, string noBuyID)
        {
            _buyID = buyID;
            _noBuyID = noBuyID;
        }
    }


    /// <summary>
    /// Builds one choice from the given lists; the requirement and target lists are kept by
    /// reference and the dialog list replaces the choice's empty default.
    /// </summary>
    public void AddEventChoice(List<string> choiceRequirement, List<TG_TextContent.ContentText> choiceDialogTextList, List<TargetEvent> targetEventList)
    {
        EventChoice newEventChoice = new EventChoice();
        newEventChoice.requirementTags = choiceRequirement;
        newEventChoice.choiceDialog.AddContentBulk(choiceDialogTextList);
        newEventChoice.AddTargetEventBulk(targetEventList);
        eventChoices.Add(newEventChoice);
    }

    public void AddPortrait(string newPortraitID, PortraitType newPortraitType)
    {
        eventPortrait = new Portrait(newPortraitID, newPortraitType);
        eventPortrait.portraitID = newPortraitID;
        eventPortrait.portraitType = newPortraitType;
    }
}
