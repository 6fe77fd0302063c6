/*
 * Wraps a card data asset for use in battle and works out its current values from stacked stat
 * modifiers. Card-level reads (usage cost, usage count) gather the permanent, in-hand and
 * temporary modifier lists, plus at most one global list picked by the card data's exact type, and
 * pass them to TG_Stat.GetModifiedStats. Squad reads (health, damage, move speed) instead combine
 * only the squad lists with the global unit lists, so card-level modifiers never touch squad
 * stats. The Save methods record values into one list through TG_Stat.SaveStatMod, and the Reset
 * methods empty a pair of lists. A static helper filters a card list by data type.
 */
using System.Collections.Generic;
using System;

using UnityEngine;
using Sirenix.OdinInspector;

[Serializable]
public class TG_BattleCard
{
    #region Data
    //Data
    [ReadOnly][ShowInInspector] private TG_SO_CardData m_CardData;
    /// <summary>
    /// Every modifier list is created again here, replacing the field initializers. UsageCount
    /// starts at 1, so GetUsageCount returns 1 until a USAGE_COUNT modifier changes it.
    /// globalStatsMod may be null, and then only the card's own lists apply.
    /// </summary>
    public TG_BattleCard(TG_SO_CardData cardData, TG_SO_GlobalStatsMod globalStatsMod)
    {
        CardData = cardData;

        IncreaseStatsMods = new List<TG_Stat>();
        MultiplyStatsMods = new List<TG_Stat>();
        InHand_IncreaseStatsMods = new List<TG_Stat>();
        InHand_MultiplyStatsMods = new List<TG_Stat>();
        Temp_IncreaseStatsMods = new List<TG_Stat>();
        Temp_MultiplyStatsMods = new List<TG_Stat>();
        Squad_IncreaseStatsMods = new List<TG_Stat>();
        Squad_MultiplyStatsMods = new List<TG_Stat>();

        UsageCount = 1;
        IsSilenced = false;

        m_GlobalStatsMod = globalStatsMod;
    }
    public TG_SO_CardData CardData { get => m_CardData; private set => m_CardData = value; }

    //UI
    [ReadOnly][ShowInInspector] private TG_BattleCardUI m_CardUI;
    public TG_BattleCardUI CardUI { get => m_CardUI; set => m_CardUI = value; }

    //Stats Modifiers
    [Header("Stats Modifiers")]
    [ReadOnly][ShowInInspector] TG_SO_GlobalStatsMod m_GlobalStatsMod;
    List<TG_Stat> m_IncreaseStatsMods = new List<TG_Stat>();
    List<TG_Stat> m_MultiplyStatsMods = new List<TG_Stat>();

    List<TG_Stat> m_InHand_IncreaseStatsMods = new List<TG_Stat>();
    List<TG_Stat> m_InHand_MultiplyStatsMods = new List<TG_Stat>();

    List<TG_Stat> m_Temp_IncreaseStatsMods = new List<TG_Stat>();
    List<TG_Stat> m_Temp_MultiplyStatsMods = new List<TG_Stat>();

    public List<TG_Stat> IncreaseStatsMods { get => m_IncreaseStatsMods; private set => m_IncreaseStatsMods = value; }
    public List<TG_Stat> MultiplyStatsMods { get => m_MultiplyStatsMods; private set => m_MultiplyStatsMods = value; }

    public List<TG_Stat> InHand_IncreaseStatsMods { get => m_InHand_IncreaseStatsMods; private set => m_InHand_IncreaseStatsMods = value; }
    public List<TG_Stat> InHand_MultiplyStatsMods { get => m_InHand_MultiplyStatsMods; private set => m_InHand_MultiplyStatsMods = value; }

    /// <summary>
    /// Unlike the other pairs, the temporary lists have public setters, so outside code can swap
    /// them. ResetTempStatsMod also swaps them rather than clearing them.
    /// </summary>
    public List<TG_Stat> Temp_IncreaseStatsMods             { get => m_Temp_IncreaseStatsMods; set => m_Temp_IncreaseStatsMods = value; }
    public List<TG_Stat> Temp_MultiplyStatsMods             { get => m_Temp_MultiplyStatsMods; set => m_Temp_MultiplyStatsMods = value; }

    [Header("Squad Stats Modifier")]
    List<TG_Stat> m_Squad_IncreaseStatsMods = new List<TG_Stat>();
     List<TG_Stat> m_Squad_MultiplyStatsMods = new List<TG_Stat>();
    public List<TG_Stat> Squad_IncreaseStatsMods { get => m_Squad_IncreaseStatsMods; private set => m_Squad_IncreaseStatsMods = value; }
    public List<TG_Stat> Squad_MultiplyStatsMods { get => m_Squad_MultiplyStatsMods; private set => m_Squad_MultiplyStatsMods = value; }

    //Other
    [Header("Others")]
    //Usage
    private int m_UsageCount;
    protected int UsageCount { get => m_UsageCount; set => m_UsageCount = value; }

    //Silencing (Ducc Attack!!)
    [SerializeField] private bool m_IsSilenced;
    /// <summary>
    /// Changed only through SetCardSilence, which also updates the card UI.
    /// </summary>
    public bool IsSilenced { get => m_IsSilenced; private set => m_IsSilenced = value; }

    #endregion

    #region Get Variable
    //CARD
    /// <returns>-1 if error</returns>
    public int GetUsageCost()
    {
        int result;
        // CardData is a Unity object, so this test is false when it is null or destroyed, and -1
        // is returned as the error value.
        if (CardData)
        {
            result = CardData.UsageCost;

            // Mathf.RoundToInt rounds halves to the even integer, so a modified cost of 2.5
            // becomes 2 and 3.5 becomes 4.
            result = Mathf.RoundToInt(GetModifiedStats(result, TG_StatsType.USAGE_COST));            
        }
        else
        {
            Debug.LogError("GetUsageCost : CardData Not Found");
            result = -1;
        }
        return result;
    }

    public int GetUsageCount()
    {        
        int result = UsageCount;

        // The base count of 1 goes through the same card-level modifier set as the cost, keyed by
        // USAGE_COUNT.
        result = Mathf.RoundToInt(GetModifiedStats(result, TG_StatsType.USAGE_COUNT));
        
        return result;
    }

    #endregion

    #region StatsMod

    /// <summary>
    /// Increase and multiply values are kept in separate lists. How the two kinds combine is
    /// decided in TG_Stat.GetModifiedStats, not here.
    /// </summary>
    public void SaveIncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(IncreaseStatsMods, value, statsType);
    }
    public void SaveMultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(MultiplyStatsMods, value, statsType);
    }


    public void SaveInHand_IncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(InHand_IncreaseStatsMods, value, statsType);
    }
    public void SaveInHand_MultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(InHand_MultiplyStatsMods, value, statsType);
    }

    /// <summary>
    /// The lists of lists are rebuilt on every call, so a saved or reset modifier takes effect on
    /// the very next read with nothing to refresh.
    /// </summary>
    private float GetModifiedStats(float statsValue, TG_StatsType statsType)
    {
        #region Set Increase Stats Mods
        // Without a global mod asset, only the three per-card lists are used. With one, the
        // brace-less if covers the whole else-if chain and adds at most one global list. That list
        // is chosen by the exact runtime type of CardData, so a subclass of these data types, or
        // any other type, gets no global card list.
        List<List<TG_Stat>> increaseStatsMods = new List<List<TG_Stat>>();
        increaseStatsMods.Add(IncreaseStatsMods);
        increaseStatsMods.Add(InHand_IncreaseStatsMods);
        increaseStatsMods.Add(Temp_IncreaseStatsMods);

        //Set Card Specific Mod
        if (m_GlobalStatsMod)
        if (CardData.GetType() == typeof(TG_SO_SquadData))
        {
            increaseStatsMods.Add(m_GlobalStatsMod.CardSquad_IncreaseStatsMods);
        }
        else if (CardData.GetType() == typeof(TG_SO_SpellData))
        {
            increaseStatsMods.Add(m_GlobalStatsMod.CardSpell_IncreaseStatsMods);
        }
        else if (CardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            increaseStatsMods.Add(m_GlobalStatsMod.CardUtility_IncreaseStatsMods);
        }
        #endregion

        #region Set Multiply Stats Mods
        // Mirrors the increase side, so the same global list category is picked for both kinds.
        List<List<TG_Stat>> multiplyStatsMods = new List<List<TG_Stat>>();
        multiplyStatsMods.Add(MultiplyStatsMods);
        multiplyStatsMods.Add(InHand_MultiplyStatsMods);
        multiplyStatsMods.Add(Temp_MultiplyStatsMods);

        //Set Card Specific Mod
        if (m_GlobalStatsMod)
        if (CardData.GetType() == typeof(TG_SO_SquadData))
        {
            multiplyStatsMods.Add(m_GlobalStatsMod.CardSquad_MultiplyStatsMods);
        }
        else if (CardData.GetType() == typeof(TG_SO_SpellData))
        {
            multiplyStatsMods.Add(m_GlobalStatsMod.CardSpell_MultiplyStatsMods);
        }
        else if (CardData.GetType() == typeof(TG_SO_UtilityCardData))
        {
            multiplyStatsMods.Add(m_GlobalStatsMod.CardUtility_MultiplyStatsMods);
        }
        #endregion

        return TG_Stat.GetModifiedStats(increaseStatsMods, multiplyStatsMods, statsValue, statsType);
    }
    #endregion

    #region Reset StatsMod

    /// <summary>
    /// Clear empties the existing list objects, so any code holding these lists sees them empty
    /// too.
    /// </summary>
    public void ResetInHandStatsMod()
    {
        InHand_IncreaseStatsMods.Clear();
        InHand_MultiplyStatsMods.Clear();
    }

    public void ResetSquadStatsMod()
    {
        Squad_IncreaseStatsMods.Clear();
        Squad_MultiplyStatsMods.Clear();
    }

    /// <summary>
    /// New lists are assigned instead of clearing the old ones. References taken earlier keep their
    /// old entries, while the card reads from the empty new lists.
    /// </summary>
    public void ResetTempStatsMod()
    {
        Temp_IncreaseStatsMods = new List<TG_Stat>();
        Temp_MultiplyStatsMods  = new List<TG_Stat>();
    }
    #endregion


    #region Set Get Values

    /// <summary>
    /// The squad getters cast CardData to TG_SO_SquadData, which throws InvalidCastException for
    /// spell or utility data, so call them only on squad cards.
    /// </summary>
    public float GetSquadHealth()
    {
        float result = ((TG_SO_SquadData)CardData).GetTotalHealth();

        result = GetSquadModifiedStats(result, TG_StatsType.MAX_HEALTH);

        return result;
    }
    public TG_MinMax GetSquadDamage()
    {
        TG_MinMax result = ((TG_SO_SquadData)CardData).GetTotalDamage();

        // Both ends of the range get the same DAMAGE modifiers, applied one after the other.
        result.minValue = GetSquadModifiedStats(result.minValue, TG_StatsType.DAMAGE);
        result.maxValue = GetSquadModifiedStats(result.maxValue, TG_StatsType.DAMAGE);

        return result;
    }
    public float GetSquadMoveSpeed()
    {
        TG_SO_SquadData cardData = ((TG_SO_SquadData)CardData);

        // Uses the per-member average, for example a total of 12 over 3 members gives 4 before
        // modifiers.
        float result = cardData.GetTotalMoveSpeed() / cardData.GetMemberCount();

        result = GetSquadModifiedStats(result, TG_StatsType.MOVE_SPEED);

        return result;
    }

    #endregion

    #region StatsMod
    public void SaveSquadIncreaseStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(Squad_IncreaseStatsMods, value, statsType);
    }
    public void SaveSquadMultiplyStatMod(float value, TG_StatsType statsType)
    {
        TG_Stat.SaveStatMod(Squad_MultiplyStatsMods, value, statsType);
    }

    /// <summary>
    /// Unlike GetModifiedStats, this uses no permanent, in-hand or temporary card lists and no type
    /// check, only the squad pair plus the global unit lists.
    /// </summary>
    private float GetSquadModifiedStats(float statsValue, TG_StatsType statsType)
    {
        #region Set Increase Stats Mods
        List<List<TG_Stat>> increaseStatsMods = new List<List<TG_Stat>>();
        increaseStatsMods.Add(Squad_IncreaseStatsMods);

        if (m_GlobalStatsMod)
        {
            increaseStatsMods.Add(m_GlobalStatsMod.Unit_IncreaseStatsMods);
        }
        #endregion

        #region Set Multiply Stats Mods
        List<List<TG_Stat>> multiplyStatsMods = new List<List<TG_Stat>>();
        multiplyStatsMods.Add(Squad_MultiplyStatsMods);

        if (m_GlobalStatsMod)
        {
            multiplyStatsMods.Add(m_GlobalStatsMod.Unit_MultiplyStatsMods);
        }
        #endregion

        return TG_Stat.GetModifiedStats(increaseStatsMods, multiplyStatsMods, statsValue, statsType);
    }
    #endregion


    /// <summary>
    /// CardUI must already be assigned. Silencing passes false, so a silenced card is made
    /// non-interactable and unsilencing makes it interactable again.
    /// </summary>
    public void SetCardSilence(bool value)
    {
        IsSilenced = value;

        CardUI.SetInteractibility(!value, true);
    }



    #region Static Stuffs
    /// <summary>
    /// Empty input returns null, not an empty list. ALL and any unlisted type return the input list
    /// itself rather than a copy. The filtered cases skip null entries, match the data type
    /// exactly, and because the loops run from the end, return matches in reverse order of the
    /// input.
    /// </summary>
    public static List<TG_BattleCard> GetCardsByType(List<TG_BattleCard> battleCardList, TG_CardType cardType)
    {
        List<TG_BattleCard> result = new List<TG_BattleCard>();
        if (battleCardList.Count > 0)
        {            

            switch (cardType)
            {
                case TG_CardType.SQUAD:
                    for (int i = battleCardList.Count - 1; i >= 0; --i)
                    {
                        TG_BattleCard battleCard = battleCardList[i];

                        if (battleCard != null && battleCard.CardData.GetType() == typeof(TG_SO_SquadData))
                        {
                            result.Add(battleCardList[i]);
                        }
                    }
                    break;
                case TG_CardType.SPELL:
                    for (int i = battleCardList.Count - 1; i >= 0; --i)
                    {
                        TG_BattleCard battleCard = battleCardList[i];
                        if (battleCard != null && battleCard.CardData.GetType() == typeof(TG_SO_SpellData))
                        {
                            result.Add(battleCardList[i]);
                        }
                    }
                    break;
                case TG_CardType.UTILITY:
                    for (int i = battleCardList.Count - 1; i >= 0; --i)
                    {
                        TG_BattleCard battleCard = battleCardList[i];
                        if (battleCard != null && battleCard.CardData.GetType() == typeof(TG_SO_UtilityCardData))
                        {
                            result.Add(battleCardList[i]);
                        }
                    }
                    break;
                case TG_CardType.ALL:
                default:
                    result = battleCardList;
                    break;
            }
            return result;
        }
        else
            return null;
    }
    #endregion
}
