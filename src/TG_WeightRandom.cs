/*
 * Pairs an integer weight with a min/max range and answers whether an integer falls in that range,
 * with min inclusive and max exclusive.
 */
using Sirenix.OdinInspector;
using UnityEngine;


[System.Serializable]
public class TG_WeightRandom
{
    [SerializeField]
    private int m_Weight;
    public int Weight { get { return m_Weight; } }
    [SerializeField]
    [ReadOnly]
    private TG_MinMax m_WeightRange = new TG_MinMax();
    public TG_MinMax WeightRange { get { return m_WeightRange; } }

    /// <summary>
    /// Stores the given range object itself, not a copy.
    /// </summary>
    public TG_WeightRandom(int m_Weight, TG_MinMax m_WeightRange)
    {
        this.m_Weight = m_Weight;
        this.m_WeightRange = m_WeightRange;
    }

    public bool IsValueInRange(int value)
    {
        return m_WeightRange.CheckIfNumberIsBetweenMinMax(value);
    }
}
