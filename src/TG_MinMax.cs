/*
 * A serializable float range with random sampling, a midpoint, component-wise multiplication and a
 * membership test.
 */
using UnityEngine;

[System.Serializable]
public class TG_MinMax
{
    public float minValue;
    public float maxValue;

    public TG_MinMax()
    {
        
    }

    public TG_MinMax(float minValue, float maxValue)
    {
        this.minValue = minValue;
        this.maxValue = maxValue;
    }

    /// <summary>
    /// Example: (1, 2) times (3, 4) gives (3, 8).
    /// </summary>
    public static TG_MinMax Multiply(TG_MinMax a, TG_MinMax b)
    {
        return new TG_MinMax(a.minValue * b.minValue, a.maxValue * b.maxValue);
    }

    public float GetRandomValue()
    {
        // Unity's float Random.Range includes both ends.
        return Random.Range(minValue, maxValue);
    }

    public float GetRoundedRandomValue()
    {
        return Mathf.Round(Random.Range(minValue, maxValue));
    }

    public float GetMidValue()
    {
        return (minValue + maxValue)/ 2f;
    }

    /// <summary>
    /// Min is inclusive and max is exclusive, so for 0 to 30 the values 0 and 29 pass but 30 fails.
    /// </summary>
    public bool CheckIfNumberIsBetweenMinMax(int number)
    {
        if (number >= minValue && number < maxValue)
            return true;
        else
            return false;
    }

}
