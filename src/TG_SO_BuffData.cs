/*
 * Defines a buff: its ID, localization ID, display name, icon, description, duration, flags and
 * the list of effect assets that carry its behavior. Duration, stackability and the effect list
 * are read-only through their properties, while the remaining values can also be set from code.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BuffData", menuName = "Data/Buff/Container")]
public class TG_SO_BuffData : ScriptableObject
{
    [SerializeField]
    private string m_BuffID;
    [SerializeField]
    private string m_BuffLocalizationID;
    [SerializeField]
    private string m_BuffName;
    [SerializeField]
    private Sprite m_BuffIcon;
    [SerializeField]
    private string m_BuffDesc;
    [SerializeField]
    private float m_BuffDuration;
    [SerializeField]
    private bool m_IsInfinteDurationBuff;
    /// <summary>
    /// New assets start out stackable unless this is unticked in the Inspector.
    /// </summary>
    [SerializeField]
    private bool m_IsStackable = true;

    [SerializeField]
    private List<TG_SO_BuffEffect> m_BuffEffects;

    public string BuffID { get => m_BuffID; set => m_BuffID = value; }
    public string BuffName { get => m_BuffName; set => m_BuffName = value; }
    public Sprite BuffIcon { get => m_BuffIcon; set => m_BuffIcon = value; }
    public string BuffDesc { get => m_BuffDesc; set => m_BuffDesc = value; }

    public float BuffDuration { get => m_BuffDuration; }
    public bool IsInfinteDurationBuff { get => m_IsInfinteDurationBuff; set => m_IsInfinteDurationBuff = value; }
    public bool IsStackable { get => m_IsStackable;}
    /// <summary>
    /// Returns the serialized list itself, so callers share it and any change they make alters this
    /// asset's list.
    /// </summary>
    public List<TG_SO_BuffEffect> BuffEffects { get => m_BuffEffects;}
    public string BuffLocalizationID { get => m_BuffLocalizationID; set => m_BuffLocalizationID = value; }
}
