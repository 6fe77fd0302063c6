/*
 * Pairs a stat type with a float value and provides static helpers that treat lists of such pairs
 * as modifiers. SaveStatMod adds a value into the list entry of the given type, creating the entry
 * if it is absent. GetModifiedStats sums the matching entries across several lists to turn a base
 * value into a final stat.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// manages statsValue & modifications of statsValue
/// </summary>
[System.Serializable]
public class TG_Stat
{
    public TG_Stat() { }

    public TG_Stat(TG_StatsType statsType, float value)
    {
        StatsType = statsType;
        Value = value;
    }

    [SerializeField]
    private TG_StatsType m_StatsType;
    public TG_StatsType StatsType { get => m_StatsType; set => m_StatsType = value; }

    [SerializeField]
    private float m_Value;
    public float Value { get => m_Value; set => m_Value = value; }

    /// <summary>
    /// to save statsMod and increment the statsMods value according to the given value
    /// </summary>
    public static void SaveStatMod(List<TG_Stat> statList, float value, TG_StatsType statsType)
    {
        // Later values merge into the first entry of the type, so lists filled only through this
        // method hold at most one entry per type.
        TG_Stat statsMod = GetStatsModByType(statList, statsType);

        if (statsMod == null)
        {
            statsMod = new TG_Stat(statsType, value);
            statList.Add(statsMod);
        }
        else
        {
            statsMod.Value += value;
        }
    }

    /// <summary>
    /// return modified statsValue by increasing & decreasing statsMods
    /// </summary>
    public static float GetModifiedStats(
        List<List<TG_Stat>> increaseStatModsList,
        List<List<TG_Stat>> multiplyStatModsList,
        float statsValue,
        TG_StatsType statsType
    )
    {
        float increaseMods = 0;
        for (int i = 0; i < increaseStatModsList.Count; i++)
        {
            TG_Stat mods = GetStatsModByType(increaseStatModsList[i], statsType);
            increaseMods += (mods != null) ? mods.Value : 0;
        }

        // Multipliers are summed rather than multiplied together, so 0.5 and 0.5 give +100%, not
        // +125%.
        float multipleMods = 0;
        for (int i = 0; i < multiplyStatModsList.Count; i++)
        {
            TG_Stat mods = GetStatsModByType(multiplyStatModsList[i], statsType);
            multipleMods += (mods != null) ? mods.Value : 0;
        }

        // Flat bonuses apply before the multiplier. Example: base 10, increases 2 and 3,
        // multipliers 0.5 and -0.1 give 15, plus 15*0.4 = 6, for 21. A negative result is clamped
        // to 0.
        float moddedStats = statsValue + increaseMods;
        moddedStats += moddedStats * multipleMods;
        moddedStats = Mathf.Max(0, moddedStats);
        return moddedStats;
    }

    private static TG_Stat GetStatsModByType(List<TG_Stat> statsMods, TG_StatsType statsType)
    {
        // Returns the first entry of the type, or null when the list is empty or has no match.
        for (int i = 0; i < statsMods.Count; i++)
        {
            if (statsMods[i].StatsType == statsType)
            {
                return statsMods[i];
            }
        }

        return null;
    }
}
