/*
 * Abstract base for card effects, holding a serialized description, localization ID and tooltip
 * flag. Subclasses implement Activate and may override ProcessDescription to fill placeholders,
 * which by default returns the text unchanged.
 */
using UnityEngine;

public abstract class TG_SO_CardEffect : ScriptableObject
{
    [SerializeField]
    [TextArea]
    private string m_Desc;
    [SerializeField]
    private string m_LocalizationID;
    [SerializeField]
    private bool showTooltip;

    public string LocalizationID { get => m_LocalizationID; private set => m_LocalizationID = value; }
    public bool ShowTooltip { get => showTooltip; private set => showTooltip = value; }

    public virtual string ProcessDescription(string description)
    {
        return description;
    }


    /// <summary>
    /// Activate card effect
    /// </summary>
    public abstract void Activate();
}
