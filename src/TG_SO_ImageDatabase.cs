/*
 * Asset mapping string IDs to portrait sprites, event sprites and Spine skeleton data, each kept
 * in a list of ID–asset pairs. Lookups and existence checks scan linearly and return the first
 * match, or null or false when none matches. The Add methods append without checking for
 * duplicates, so callers that need unique IDs call the matching CheckIf…Exist method first.
 * ResetStaticImageDatabase replaces only the two sprite lists and leaves skeleton data in place.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

[CreateAssetMenuAttribute(fileName = "ImageDatabase", menuName = "Database/Image Database")]
public class TG_SO_ImageDatabase : ScriptableObject
{
    /// <summary>
    /// Unity does not serialize static fields, so this flag is not saved with the asset, is shared
    /// by every instance, and returns to false on a domain reload.
    /// </summary>
    public static bool isInitialized = false;
    public List<SpriteGroup> portraitSpriteList;
    public List<SpriteGroup> eventSpriteList;
    public List<SkeletonDataGroup> skeletonDataList;

    [System.Serializable]
    public class SpriteGroup
    {
        public string ID;
        public Sprite sprite;

        public SpriteGroup(string newID, Sprite newSprite)
        {
            ID = newID;
            sprite = newSprite;
        }
    }

    [System.Serializable]
    public class SkeletonDataGroup
    {
        public string ID;
        public SkeletonDataAsset skeletonData;

        public SkeletonDataGroup(string newID, SkeletonDataAsset newSkeletonData)
        {
            ID = newID;
            skeletonData = newSkeletonData;
        }
    }

    /// <summary>
    /// New empty lists replace the old ones, so a caller still holding a reference to an old list
    /// keeps its entries.
    /// </summary>
    public void ResetStaticImageDatabase()
    {
        portraitSpriteList = new List<SpriteGroup>();
        eventSpriteList = new List<SpriteGroup>();
    }

    public Sprite GetPortraitSpriteByID(string ID)
    {
        foreach(SpriteGroup sprite in portraitSpriteList)
        {
            if(sprite.ID == ID)
            {
                return sprite.sprite;
            }
        }

        return null;
    }

    public Sprite GetEventSpriteByID(string ID)
    {
        foreach (SpriteGroup sprite in eventSpriteList)
        {
            if (sprite.ID == ID)
            {
                return sprite.sprite;
            }
        }

        return null;
    }

    public SkeletonDataAsset GetSkeletonDataByID(string ID)
    {
        foreach ( SkeletonDataGroup skeletonData in skeletonDataList)
        {
            if (skeletonData.ID == ID)
            {
                return skeletonData.skeletonData;
            }
        }

        return null;
    }

    public void AddPortraitSpriteToDatabase(string ID, Sprite sprite)
    {
        // If this ID already exists, the new pair is unreachable by lookup, because the earlier
        // entry matches first.
        portraitSpriteList.Add(new SpriteGroup(ID, sprite));
    }

    public void AddEventSpriteToDatabase(string ID, Sprite sprite)
    {
        eventSpriteList.Add(new SpriteGroup(ID, sprite));
    }

    public void AddSkeletonDataToDatabase(string ID, SkeletonDataAsset skeletonDataAsset)
    {
        // skeletonDataList is never recreated in this class, so it must already exist from
        // serialization or assignment before this call.
        skeletonDataList.Add(new SkeletonDataGroup(ID, skeletonDataAsset));
    }

    public bool CheckIfPortraitSpriteExist(string ID)
    {
        foreach(SpriteGroup sprite in portraitSpriteList)
        {
            if (sprite.ID == ID)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIfEventSpriteExist(string ID)
    {
        foreach (SpriteGroup sprite in eventSpriteList)
        {
            if (sprite.ID == ID)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIfSkeletonDataExist(string ID)
    {
        foreach (SkeletonDataGroup skeletonData in skeletonDataList)
        {
            if (skeletonData.ID == ID)
            {
                return true;
            }
        }
        return false;
    }
}
