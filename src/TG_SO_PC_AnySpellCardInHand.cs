/*
 * Perk condition that is met when the hand holds at least one card whose data is exactly
 * TG_SO_SpellData; null slots are skipped and the scan stops at the first match.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AnySpellCardInHand", menuName = "Data/Card/PerkData/Requirements/AnySpellCardInHand", order = 1)]
public class TG_SO_PC_AnySpellCardInHand : TG_SO_PerkCondition
{
    public override bool IsConditionMeet()
    {
        List<TG_BattleCard> currentInHand = MyTools_GenericSingleton<TG_PlayerBaseManager>.Instance.InHand;
        for (int i = 0; i < currentInHand.Count; i++)
        {
            if (currentInHand[i] != null && currentInHand[i].CardData.GetType() == typeof(TG_SO_SpellData))
            {
                return true;
            }
        }
        // An empty hand, or one with no spell data, fails the condition.
        return false;
    }
}
