/*
 * Defines a commander asset: a playable flag, an ID, a display name, a card icon, a portrait, a
 * Spine skeleton, and three level-tagged lists. The lists hold starting decks, relics, and
 * unlockable draft pools of cards and relics. The getter methods return new lists, so callers can
 * add or remove entries without changing the asset's own lists, but the entry objects are still
 * shared.
 */
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = nameof(TG_SO_CommanderData), menuName = "Data/Commander")]

public class TG_SO_CommanderData : ScriptableObject
{
    public bool isPlayable;

    public string commanderID;
    public string commanderName;


    public Sprite commanderCardIcon;
    public Sprite commanderPortrait;
    public SkeletonDataAsset commanderSkeletonDataAsset;

    [Space(5f)]
    public List<CommanderDeck> commanderDeckList;

    [Space(5f)]
    public List<CommanderRelic> commanderRelicList;

    [Space(5f)]
    public List<CommanderUnlockableDraft> commanderDraftList;

    public List<CommanderDeck> GetCommanderDeckList() { return new List<CommanderDeck>(commanderDeckList); }
    public List<CommanderRelic> GetCommanderRelicList() { return new List<CommanderRelic>(commanderRelicList); }
    public List<CommanderUnlockableDraft> GetCommanderUnlockableDraftList() { return new List<CommanderUnlockableDraft>(commanderDraftList); }
    /// <summary>
    /// Each nested class pairs an integer level with the content granted at it. The shown code
    /// enforces no ordering or uniqueness of levels.
    /// </summary>
    [Serializable]
    public class CommanderDeck
    {
        public int level;
        public TG_SO_DeckData deck;
    }

    [Serializable]
    public class CommanderRelic
    {
        public int level;
        public TG_SO_RelicData relicData;
    }

    [Serializable]
    public class CommanderUnlockableDraft
    {
        public int level;

        public List<TG_SO_CardData> cardDataList;
        public List<TG_SO_RelicData> relicDataList;
    }
}
