/*
 * Abstract base for perk requirements; subclasses implement IsConditionMeet, which TG_SO_PerkData
 * calls through its requirement list.
 */
using UnityEngine;

public abstract class TG_SO_PerkCondition : ScriptableObject
{
    [SerializeField] private string m_LocalizationID;
    [SerializeField] private bool showTooltip;

    public string LocalizationID { get => m_LocalizationID; private set => m_LocalizationID = value; }
    public bool ShowTooltip { get => showTooltip; private set => showTooltip = value; }

    public abstract bool IsConditionMeet();
}
