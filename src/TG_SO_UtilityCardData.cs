/*
 * Utility card asset that extends TG_SO_CardData with two lists of other utility cards, one for
 * upgrades it comes from and one for upgrade choices.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu(fileName = "UtilityCardData ", menuName = "Data/Card/UtilityCardData")]
public class TG_SO_UtilityCardData : TG_SO_CardData
{
    /// <summary>
    /// Odin groups these lists in the inspector, and ListDrawerSettings labels each element by its
    /// m_CardName.
    /// </summary>
    [BoxGroup("UtilityData", ShowLabel = true)]
    [BoxGroup("UtilityData/SPELL TREES", ShowLabel = true)]
    [SerializeField]
    [ListDrawerSettings(ListElementLabelName = "m_CardName")]
    List<TG_SO_UtilityCardData> m_UtilityUpgradeFrom;
    [BoxGroup("UtilityData/SPELL TREES", ShowLabel = true)]
    [SerializeField]
    [ListDrawerSettings(ListElementLabelName = "m_CardName")]
    List<TG_SO_UtilityCardData> m_UtilityUpgradeChoiceData;

    public List<TG_SO_UtilityCardData> UtilityUpgradeFrom
    {
        get { return m_UtilityUpgradeFrom; }
        set { m_UtilityUpgradeFrom = value; }
    }

    public List<TG_SO_UtilityCardData> UtilityUpgradeChoiceData
    {
        get { return m_UtilityUpgradeChoiceData; }
        set { m_UtilityUpgradeChoiceData = value; }
    }

    /// <summary>
    /// Returns null instead of an empty list when there are no choices, so callers must check for
    /// null. A null list would throw at Count.
    /// </summary>
    public List<TG_SO_UtilityCardData> GetUpgradeChoices()
    {
        if (UtilityUpgradeChoiceData.Count <= 0)
            return null;
        return UtilityUpgradeChoiceData;
    }
}
