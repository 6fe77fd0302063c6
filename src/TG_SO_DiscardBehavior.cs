/*
 * Abstract base for assets that decide what happens to a card on discard; each subclass implements
 * Activate and carries a localization ID and tooltip flag.
 */
using UnityEngine;

public abstract class TG_SO_DiscardBehavior : ScriptableObject
{
    [SerializeField] private string m_LocalizationID;
    [SerializeField] private bool showTooltip;

    public string LocalizationID { get => m_LocalizationID; private set => m_LocalizationID = value; }
    public bool ShowTooltip { get => showTooltip; private set => showTooltip = value; }

    public abstract void Activate(TG_BattleCard battleCard);
}
