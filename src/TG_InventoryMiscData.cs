/*
 * Serializable pair holding a sort order and a unique string ID.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[System.Serializable]
public class TG_InventoryMiscData
{
    public int sortOrder;
    public string uniqueID;
}
