/*
 * Abstract base for perk effects with a three-step lifecycle, OnStart, OnUpdate and OnEnd.
 * TG_SO_PerkData drives these through StartPerkEffects, UpdatePerkEffects and EndPerkEffects.
 */
using UnityEngine;

public abstract class TG_SO_PerkEffect : ScriptableObject
{
    [SerializeField] private string m_LocalizationID;
    [SerializeField] private bool showTooltip;

    public string LocalizationID { get => m_LocalizationID; private set => m_LocalizationID = value; }
    public bool ShowTooltip { get => showTooltip; private set => showTooltip = value; }

    public abstract void OnStart();
    public abstract void OnUpdate();
    public abstract void OnEnd();
}
