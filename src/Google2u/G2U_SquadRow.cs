/*
 * Holds one row of a squad table as typed public fields and lets callers read any column back as
 * text. The constructor receives every cell as a string, trims text cells and parses number and
 * flag cells, logging through Unity instead of throwing when a cell cannot be parsed. Reading goes
 * through three routes that share one column order: a zero-based index (the indexer and
 * GetStringDataByIndex), a column name (GetStringData), and ToString, which renders all 25 columns
 * at once. Adding a column means changing the constructor, the field list, Length and every switch
 * together.
 */
using UnityEngine;
using System;
using System.Globalization;
namespace Google2u
{
/// <summary>
/// Marks the class serializable so Unity and .NET serializers can persist its public fields.
/// </summary>
[System.Serializable]
 
public class G2U_SquadRow : IGoogle2uRow 
{
/// <summary>
/// Parameters arrive in sheet column order. Text arguments must not be null, because Trim on null
/// throws. Each cell is handled on its own, so one bad cell leaves only that field at its default
/// and the rest are still filled.
/// </summary>
public G2U_SquadRow(string __ID, string __tier, string __squadName, string __archetype, string __faction, string __level, string __expToLevelUp, string __spec_1_id, string __spec_2_id, string __spec_3_id, string __spec_4_id, string __spec_5_id, string __description, string __trainingTime, string __cooldownTime, string __unit1_ID, string __unit1_Count, string __unit2_ID, string __unit2_Count, string __unit3_ID, string __unit3_Count, string __squadCost, string __squadShopCost, string __pool, string __owner, string __appearInShop)
{
// NumberStyles.Any with InvariantCulture accepts surrounding spaces, a sign, comma thousands
// separators and a zero fraction. So "1,200" gives 1200 and "3.0" gives 3, while "3.5" or an empty
// cell fails. On failure _tier keeps its default of 0 and only an error is logged.
if ((int.TryParse(__tier, NumberStyles.Any, CultureInfo.InvariantCulture, out var _tier_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _tier string: " + __tier + " to int");
}
else
{
_tier = _tier_int_val;
}

// Trim drops leading and trailing whitespace carried over from the cell, so name comparisons
// elsewhere see the bare text.
_squadName = __squadName.Trim();
_archetype = __archetype.Trim();
_faction = __faction.Trim();
if ((int.TryParse(__level, NumberStyles.Any, CultureInfo.InvariantCulture, out var _level_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _level string: " + __level + " to int");
}
else
{
_level = _level_int_val;
}

if ((int.TryParse(__expToLevelUp, NumberStyles.Any, CultureInfo.InvariantCulture, out var _expToLevelUp_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _expToLevelUp string: " + __expToLevelUp + " to int");
}
else
{
_expToLevelUp = _expToLevelUp_int_val;
}

_spec_1_id = __spec_1_id.Trim();
_spec_2_id = __spec_2_id.Trim();
_spec_3_id = __spec_3_id.Trim();
_spec_4_id = __spec_4_id.Trim();
_spec_5_id = __spec_5_id.Trim();
_description = __description.Trim();
// Parsing with InvariantCulture means "1.5" yields 1.5 on any machine locale. A comma is read as a
// group separator rather than a decimal mark, so "1,5" is taken as 15. A failed parse leaves
// _trainingTime at 0f.
if ((float.TryParse(__trainingTime, NumberStyles.Any, CultureInfo.InvariantCulture, out var _trainingTime_float_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _trainingTime string: " + __trainingTime + " to float");
}
else
{
_trainingTime = _trainingTime_float_val;
}

if ((float.TryParse(__cooldownTime, NumberStyles.Any, CultureInfo.InvariantCulture, out var _cooldownTime_float_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _cooldownTime string: " + __cooldownTime + " to float");
}
else
{
_cooldownTime = _cooldownTime_float_val;
}

_unit1_ID = __unit1_ID.Trim();
if ((int.TryParse(__unit1_Count, NumberStyles.Any, CultureInfo.InvariantCulture, out var _unit1_Count_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _unit1_Count string: " + __unit1_Count + " to int");
}
else
{
_unit1_Count = _unit1_Count_int_val;
}

_unit2_ID = __unit2_ID.Trim();
if ((int.TryParse(__unit2_Count, NumberStyles.Any, CultureInfo.InvariantCulture, out var _unit2_Count_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _unit2_Count string: " + __unit2_Count + " to int");
}
else
{
_unit2_Count = _unit2_Count_int_val;
}

_unit3_ID = __unit3_ID.Trim();
if ((int.TryParse(__unit3_Count, NumberStyles.Any, CultureInfo.InvariantCulture, out var _unit3_Count_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _unit3_Count string: " + __unit3_Count + " to int");
}
else
{
_unit3_Count = _unit3_Count_int_val;
}

if ((int.TryParse(__squadCost, NumberStyles.Any, CultureInfo.InvariantCulture, out var _squadCost_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _squadCost string: " + __squadCost + " to int");
}
else
{
_squadCost = _squadCost_int_val;
}

if ((int.TryParse(__squadShopCost, NumberStyles.Any, CultureInfo.InvariantCulture, out var _squadShopCost_int_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _squadShopCost string: " + __squadShopCost + " to int");
}
else
{
_squadShopCost = _squadShopCost_int_val;
}

_pool = __pool.Trim();
_owner = __owner.Trim();
// bool.TryParse accepts only "true" or "false", ignoring case and surrounding whitespace. Values
// such as "1", "yes" or an empty cell fail, which logs an error and leaves _appearInShop false.
if ((bool.TryParse(__appearInShop, out var _appearInShop_u_bool_val) == false))
{
UnityEngine.Debug.LogError("Failed To Convert _appearInShop string: " + __appearInShop + " to bool");
}
else
{
_appearInShop = _appearInShop_u_bool_val;
}

}

			#region column names
 		 
		/// <summary>
		/// Field order matches indices 0 to 24 in GetStringDataByIndex. Numeric and flag fields
		/// hold 0, 0f or false whenever the constructor could not parse their cell, so those values
		/// are indistinguishable from real zeros.
		/// </summary>
		public int _tier;
		public string _squadName;
		public string _archetype;
		public string _faction;
		public int _level;
		public int _expToLevelUp;
		public string _spec_1_id;
		public string _spec_2_id;
		public string _spec_3_id;
		public string _spec_4_id;
		public string _spec_5_id;
		public string _description;
		public float _trainingTime;
		public float _cooldownTime;
		public string _unit1_ID;
		public int _unit1_Count;
		public string _unit2_ID;
		public int _unit2_Count;
		public string _unit3_ID;
		public int _unit3_Count;
		public int _squadCost;
		public int _squadShopCost;
		public string _pool;
		public string _owner;
		public bool _appearInShop;
		#endregion
		
		/// <summary>
		/// The count is fixed by hand to match the 25 fields and the valid indices 0 to 24. It does
		/// not follow changes to the switches automatically.
		/// </summary>
		public int Length { get { return 25;}}
		
		/// <summary>
		/// This read-only indexer forwards to GetStringDataByIndex, so row[2] returns the archetype
		/// text.
		/// </summary>
		public string this [int i]
		{
			get {
				return GetStringDataByIndex( i );
			}
		}
		
 		/// <summary>
 		/// Any index outside 0 to 24, such as -1 or 25, matches no case and returns string.Empty
 		/// instead of throwing. Numbers are formatted with the current thread culture, so on a
 		/// comma-decimal locale a trainingTime of 1.5 comes back as "1,5". Flags come back as
 		/// "True" or "False".
 		/// </summary>
 		public string GetStringDataByIndex(int index)
		{
			string _value = string.Empty;
			switch (index)
			{
				case 0:
					_value = _tier.ToString();
					break;
				case 1:
					_value = _squadName.ToString();
					break;
				case 2:
					_value = _archetype.ToString();
					break;
				case 3:
					_value = _faction.ToString();
					break;
				case 4:
					_value = _level.ToString();
					break;
				case 5:
					_value = _expToLevelUp.ToString();
					break;
				case 6:
					_value = _spec_1_id.ToString();
					break;
				case 7:
					_value = _spec_2_id.ToString();
					break;
				case 8:
					_value = _spec_3_id.ToString();
					break;
				case 9:
					_value = _spec_4_id.ToString();
					break;
				case 10:
					_value = _spec_5_id.ToString();
					break;
				case 11:
					_value = _description.ToString();
					break;
				case 12:
					_value = _trainingTime.ToString();
					break;
				case 13:
					_value = _cooldownTime.ToString();
					break;
				case 14:
					_value = _unit1_ID.ToString();
					break;
				case 15:
					_value = _unit1_Count.ToString();
					break;
				case 16:
					_value = _unit2_ID.ToString();
					break;
				case 17:
					_value = _unit2_Count.ToString();
					break;
				case 18:
					_value = _unit3_ID.ToString();
					break;
				case 19:
					_value = _unit3_Count.ToString();
					break;
				case 20:
					_value = _squadCost.ToString();
					break;
				case 21:
					_value = _squadShopCost.ToString();
					break;
				case 22:
					_value = _pool.ToString();
					break;
				case 23:
					_value = _owner.ToString();
					break;
				case 24:
					_value = _appearInShop.ToString();
					break;
			}
			return _value;
		}
		
		/// <summary>
		/// Column names are the field names without the leading underscore, and the switch compares
		/// them case-sensitively. "squadCost" matches, but "SquadCost" or "_squadCost" falls
		/// through and returns string.Empty.
		/// </summary>
		public string GetStringData(string colID)
		{
			string _value = string.Empty;
			switch( colID ) 
			{
				case "tier":
					_value = _tier.ToString();
					break;
				case "squadName":
					_value = _squadName.ToString();
					break;
				case "archetype":
					_value = _archetype.ToString();
					break;
				case "faction":
					_value = _faction.ToString();
					break;
				case "level":
					_value = _level.ToString();
					break;
				case "expToLevelUp":
					_value = _expToLevelUp.ToString();
					break;
				case "spec_1_id":
					_value = _spec_1_id.ToString();
					break;
				case "spec_2_id":
					_value = _spec_2_id.ToString();
					break;
				case "spec_3_id":
					_value = _spec_3_id.ToString();
					break;
				case "spec_4_id":
					_value = _spec_4_id.ToString();
					break;
				case "spec_5_id":
					_value = _spec_5_id.ToString();
					break;
				case "description":
					_value = _description.ToString();
					break;
				case "trainingTime":
					_value = _trainingTime.ToString();
					break;
				case "cooldownTime":
					_value = _cooldownTime.ToString();
					break;
				case "unit1_ID":
					_value = _unit1_ID.ToString();
					break;
				case "unit1_Count":
					_value = _unit1_Count.ToString();
					break;
				case "unit2_ID":
					_value = _unit2_ID.ToString();
					break;
				case "unit2_Count":
					_value = _unit2_Count.ToString();
					break;
				case "unit3_ID":
					_value = _unit3_ID.ToString();
					break;
				case "unit3_Count":
					_value = _unit3_Count.ToString();
					break;
				case "squadCost":
					_value = _squadCost.ToString();
					break;
				case "squadShopCost":
					_value = _squadShopCost.ToString();
					break;
				case "pool":
					_value = _pool.ToString();
					break;
				case "owner":
					_value = _owner.ToString();
					break;
				case "appearInShop":
					_value = _appearInShop.ToString();
					break;
			}
			
			return _value;
		}

		/// <summary>
		/// Builds one line such as "{tier : 2} {squadName : Scouts} ..." covering all 25 columns in
		/// index order, with a space after every pair including the last. The doubled braces in
		/// each interpolated string produce literal braces around each pair.
		/// </summary>
		public override string ToString()
		{
			return string.Empty 
				+ $"{{tier : {_tier.ToString()}}} "
				+ $"{{squadName : {_squadName.ToString()}}} "
				+ $"{{archetype : {_archetype.ToString()}}} "
				+ $"{{faction : {_faction.ToString()}}} "
				+ $"{{level : {_level.ToString()}}} "
				+ $"{{expToLevelUp : {_expToLevelUp.ToString()}}} "
				+ $"{{spec_1_id : {_spec_1_id.ToString()}}} "
				+ $"{{spec_2_id : {_spec_2_id.ToString()}}} "
				+ $"{{spec_3_id : {_spec_3_id.ToString()}}} "
				+ $"{{spec_4_id : {_spec_4_id.ToString()}}} "
				+ $"{{spec_5_id : {_spec_5_id.ToString()}}} "
				+ $"{{description : {_description.ToString()}}} "
				+ $"{{trainingTime : {_trainingTime.ToString()}}} "
				+ $"{{cooldownTime : {_cooldownTime.ToString()}}} "
				+ $"{{unit1_ID : {_unit1_ID.ToString()}}} "
				+ $"{{unit1_Count : {_unit1_Count.ToString()}}} "
				+ $"{{unit2_ID : {_unit2_ID.ToString()}}} "
				+ $"{{unit2_Count : {_unit2_Count.ToString()}}} "
				+ $"{{unit3_ID : {_unit3_ID.ToString()}}} "
				+ $"{{unit3_Count : {_unit3_Count.ToString()}}} "
				+ $"{{squadCost : {_squadCost.ToString()}}} "
				+ $"{{squadShopCost : {_squadShopCost.ToString()}}} "
				+ $"{{pool : {_pool.ToString()}}} "
				+ $"{{owner : {_owner.ToString()}}} "
				+ $"{{appearInShop : {_appearInShop.ToString()}}} "
				;
		}
}
}
