/*
 * Holds one card type with two stat lists, one additive and one multiplicative, shown in the
 * inspector. HaveContent reports whether either list has entries, and ClearContent empties both
 * lists in place.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using System;
[Serializable]
public class TG_NextCard_StatsMod
{
    [ShowInInspector]
    private TG_CardType m_CardType;
    [ShowInInspector]
    private List<TG_Stat> m_IncreaseStatsMod = new List<TG_Stat>();
    [ShowInInspector]
    private List<TG_Stat> m_MultiplyStatsMod = new List<TG_Stat>();

    /// <summary>
    /// The lists come from the field initializers, so this constructor also leaves them non-null.
    /// </summary>
    public TG_NextCard_StatsMod()
    {

    }

    public TG_NextCard_StatsMod(TG_CardType m_CardType)
    {
        this.m_CardType = m_CardType;
        m_IncreaseStatsMod = new List<TG_Stat>();
        m_MultiplyStatsMod = new List<TG_Stat>();
    }

    public TG_CardType CardType { get => m_CardType; set => m_CardType = value; }
    public List<TG_Stat> IncreaseStatsMod { get => m_IncreaseStatsMod; set => m_IncreaseStatsMod = value; }
    public List<TG_Stat> MultiplyStatsMod { get => m_MultiplyStatsMod; set => m_MultiplyStatsMod = value; }

    /// <summary>
    /// The same list objects are emptied rather than replaced, so anything that read them through
    /// the properties sees them empty too.
    /// </summary>
    public void ClearContent()
    {
        IncreaseStatsMod.Clear();
        MultiplyStatsMod.Clear();
    }

    public bool HaveContent()
    {
        return IncreaseStatsMod.Count > 0 || MultiplyStatsMod.Count > 0;
    }
}
