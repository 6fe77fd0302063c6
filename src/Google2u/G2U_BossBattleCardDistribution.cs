/*
 * Defines a row type for per-boss card distribution numbers and a singleton table holding three
 * such rows. The table's private constructor passes each row seventeen text cells, and the row
 * constructor converts every cell after the id to an int with int.TryParse. When a cell won't
 * convert, it logs an error and leaves that field at 0. Rows are fetched by rowIds value or by
 * name, with the enum number serving as the list index. A row then exposes its sixteen numbers as
 * public fields, as strings by position or by column name, or as one ToString line.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Google2u;
using UnityEngine;

namespace Google2u
{
	  /// <summary>
	  /// [Serializable] lets Unity and .NET serializers store the public int fields below; the row
	  /// implements IGoogle2uRow so the table's GetGenRow overloads can hand it out under that
	  /// interface.
	  /// </summary>
	  [Serializable]
	  public class G2U_BossBattleCardDistributionRow : IGoogle2uRow
	  {
				/// <summary>
				/// Takes the cells in column order; each of the sixteen numeric cells is parsed
				/// separately, so one bad cell leaves only its own field at 0 while the rest still
				/// load.
				/// </summary>
				public G2U_BossBattleCardDistributionRow(
						string __id,
						string __tier,
						string __minSoul,
						string __maxSoul,
						string __squad_common,
						string __squad_uncommon,
						string __squad_rare,
						string __squad_epic,
						string __spell_common,
						string __spell_uncommon,
						string __spell_rare,
						string __spell_epic,
						string __utility_common,
						string __utility_uncommon,
						string __utility_rare,
						string __utility_epic,
						string __upgraded_chance
				)
				{
					  int tierValue;
					  // NumberStyles.Any with the invariant culture accepts surrounding spaces, a
					  // sign, "," as a thousands separator and a decimal point with a zero
					  // fraction, so "1,000" and "20.0" parse but "20.5" or an empty string fail.
					  if (int.TryParse(__tier, NumberStyles.Any, CultureInfo.InvariantCulture, out tierValue))
					  {
							_tier = tierValue;
					  }
					  else
					  {
							// On failure the field keeps its default of 0, so a bad tier cell
							// reads as tier 0 later; the only trace is this log line.
							Debug.LogError("Failed To Convert _tier string: " + __tier + " to int");
					  }

					  int minSoulValue;
					  if (int.TryParse(__minSoul, NumberStyles.Any, CultureInfo.InvariantCulture, out minSoulValue))
					  {
							_minSoul = minSoulValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _minSoul string: " + __minSoul + " to int");
					  }

					  int maxSoulValue;
					  // Parsed on its own like every cell; in the three rows of the table it sits
					  // 30 above minSoul (150 to 180, 200 to 230, 250 to 280).
					  if (int.TryParse(__maxSoul, NumberStyles.Any, CultureInfo.InvariantCulture, out maxSoulValue))
					  {
							_maxSoul = maxSoulValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _maxSoul string: " + __maxSoul + " to int");
					  }

					  int squadCommonValue;
					  // The twelve card cells come in three groups of four rarities, squad, spell
					  // and utility, each parsed the same way; in every row of the table they add
					  // to 100, split 40 squad, 30 spell and 30 utility.
					  if (int.TryParse(__squad_common, NumberStyles.Any, CultureInfo.InvariantCulture, out squadCommonValue))
					  {
							_squad_common = squadCommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _squad_common string: " + __squad_common + " to int");
					  }

					  int squadUncommonValue;
					  if (int.TryParse(__squad_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out squadUncommonValue))
					  {
							_squad_uncommon = squadUncommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _squad_uncommon string: " + __squad_uncommon + " to int");
					  }

					  int squadRareValue;
					  if (int.TryParse(__squad_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out squadRareValue))
					  {
							_squad_rare = squadRareValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _squad_rare string: " + __squad_rare + " to int");
					  }

					  int squadEpicValue;
					  if (int.TryParse(__squad_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out squadEpicValue))
					  {
							_squad_epic = squadEpicValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _squad_epic string: " + __squad_epic + " to int");
					  }

					  int spellCommonValue;
					  if (int.TryParse(__spell_common, NumberStyles.Any, CultureInfo.InvariantCulture, out spellCommonValue))
					  {
							_spell_common = spellCommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _spell_common string: " + __spell_common + " to int");
					  }

					  int spellUncommonValue;
					  if (int.TryParse(__spell_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out spellUncommonValue))
					  {
							_spell_uncommon = spellUncommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _spell_uncommon string: " + __spell_uncommon + " to int");
					  }

					  int spellRareValue;
					  if (int.TryParse(__spell_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out spellRareValue))
					  {
							_spell_rare = spellRareValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _spell_rare string: " + __spell_rare + " to int");
					  }

					  int spellEpicValue;
					  if (int.TryParse(__spell_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out spellEpicValue))
					  {
							_spell_epic = spellEpicValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _spell_epic string: " + __spell_epic + " to int");
					  }

					  int utilityCommonValue;
					  if (int.TryParse(__utility_common, NumberStyles.Any, CultureInfo.InvariantCulture, out utilityCommonValue))
					  {
							_utility_common = utilityCommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _utility_common string: " + __utility_common + " to int");
					  }

					  int utilityUncommonValue;
					  if (int.TryParse(__utility_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out utilityUncommonValue))
					  {
							_utility_uncommon = utilityUncommonValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _utility_uncommon string: " + __utility_uncommon + " to int");
					  }

					  int utilityRareValue;
					  if (int.TryParse(__utility_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out utilityRareValue))
					  {
							_utility_rare = utilityRareValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _utility_rare string: " + __utility_rare + " to int");
					  }

					  int utilityEpicValue;
					  if (int.TryParse(__utility_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out utilityEpicValue))
					  {
							_utility_epic = utilityEpicValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _utility_epic string: " + __utility_epic + " to int");
					  }

					  int upgradedChanceValue;
					  // Last cell; in the table it rises with tier, 20, 35 and 50.
					  if (int.TryParse(__upgraded_chance, NumberStyles.Any, CultureInfo.InvariantCulture, out upgradedChanceValue))
					  {
							_upgraded_chance = upgradedChanceValue;
					  }
					  else
					  {
							Debug.LogError("Failed To Convert _upgraded_chance string: " + __upgraded_chance + " to int");
					  }

				}

				//----------------------
				// FOR DATA INDEXING
				//----------------------
				public int Length { get { return 16; } }

				//----------------------
				// FOR DATA INDEXING
				//----------------------

				public string this[int i]
				{
					  // Delegates to GetStringDataByIndex, so row[3] returns the squad_common
					  // value as text.
					  get
					  {
							return GetStringDataByIndex(i);
					  }
				}

				//----------------------
				// RETURN STRING DATA BY INDEX
				//----------------------

				public string GetStringDataByIndex(int index)
				{
					  // Starts empty, so any index outside 0 to 15, the range Length reports,
					  // returns an empty string rather than throwing.
					  string ret = string.Empty;
					  // Positions count from tier at 0 up to upgraded_chance at 15, with no
					  // position for the id cell; for boss_002, index 2 gives "230" and index 15
					  // gives "35".
					  switch (index)
					  {
							case 0:
								  ret = _tier.ToString();
								  break;
							case 1:
								  ret = _minSoul.ToString();
								  break;
							case 2:
								  ret = _maxSoul.ToString();
								  break;
							case 3:
								  ret = _squad_common.ToString();
								  break;
							case 4:
								  ret = _squad_uncommon.ToString();
								  break;
							case 5:
								  ret = _squad_rare.ToString();
								  break;
							case 6:
								  ret = _squad_epic.ToString();
								  break;
							case 7:
								  ret = _spell_common.ToString();
								  break;
							case 8:
								  ret = _spell_uncommon.ToString();
								  break;
							case 9:
								  ret = _spell_rare.ToString();
								  break;
							case 10:
								  ret = _spell_epic.ToString();
								  break;
							case 11:
								  ret = _utility_common.ToString();
								  break;
							case 12:
								  ret = _utility_uncommon.ToString();
								  break;
							case 13:
								  ret = _utility_rare.ToString();
								  break;
							case 14:
								  ret = _utility_epic.ToString();
								  break;
							case 15:
								  ret = _upgraded_chance.ToString();
								  break;
					  }
					  return ret;
				}

				//----------------------
				// RETURN STRING DATA BY COLUMN NAME
				//----------------------

				public string GetStringData(string colID)
				{
					  // An unknown column name returns an empty string rather than failing.
					  string ret = string.Empty;
					  // Names match case-sensitively and without the leading underscore of the
					  // fields, so "spell_epic" works but "_spell_epic" or "Spell_Epic" returns an
					  // empty string.
					  switch (colID)
					  {
							case "tier":
								  ret = _tier.ToString();
								  break;
							case "minSoul":
								  ret = _minSoul.ToString();
								  break;
							case "maxSoul":
								  ret = _maxSoul.ToString();
								  break;
							case "squad_common":
								  ret = _squad_common.ToString();
								  break;
							case "squad_uncommon":
								  ret = _squad_uncommon.ToString();
								  break;
							case "squad_rare":
								  ret = _squad_rare.ToString();
								  break;
							case "squad_epic":
								  ret = _squad_epic.ToString();
								  break;
							case "spell_common":
								  ret = _spell_common.ToString();
								  break;
							case "spell_uncommon":
								  ret = _spell_uncommon.ToString();
								  break;
							case "spell_rare":
								  ret = _spell_rare.ToString();
								  break;
							case "spell_epic":
								  ret = _spell_epic.ToString();
								  break;
							case "utility_common":
								  ret = _utility_common.ToString();
								  break;
							case "utility_uncommon":
								  ret = _utility_uncommon.ToString();
								  break;
							case "utility_rare":
								  ret = _utility_rare.ToString();
								  break;
							case "utility_epic":
								  ret = _utility_epic.ToString();
								  break;
							case "upgraded_chance":
								  ret = _upgraded_chance.ToString();
								  break;
					  }
					  return ret;
				}

				//-----------------------
				// ROW DATA
				//-----------------------

				public int _tier;
				/// <summary>
				/// Like _tier, these fields are public and writable, hold 0 for any cell that
				/// failed to parse, and are what the index and name getters turn back into text.
				/// </summary>
				public int _minSoul;
				public int _maxSoul;
				public int _squad_common;
				public int _squad_uncommon;
				public int _squad_rare;
				public int _squad_epic;
				public int _spell_common;
				public int _spell_uncommon;
				public int _spell_rare;
				public int _spell_epic;
				public int _utility_common;
				public int _utility_uncommon;
				public int _utility_rare;
				public int _utility_epic;
				public int _upgraded_chance;

				/// <summary>
				/// Builds one line of "{name : value} " pairs in the same order as the index
				/// positions, each followed by a space, the last one included.
				/// </summary>
				public override string ToString()
				{
					  return string.Empty
						  + "{tier : " + _tier.ToString() + "} "
						  + "{minSoul : " + _minSoul.ToString() + "} "
						  + "{maxSoul : " + _maxSoul.ToString() + "} "
						  + "{squad_common : " + _squad_common.ToString() + "} "
						  + "{squad_uncommon : " + _squad_uncommon.ToString() + "} "
						  + "{squad_rare : " + _squad_rare.ToString() + "} "
						  + "{squad_epic : " + _squad_epic.ToString() + "} "
						  + "{spell_common : " + _spell_common.ToString() + "} "
						  + "{spell_uncommon : " + _spell_uncommon.ToString() + "} "
						  + "{spell_rare : " + _spell_rare.ToString() + "} "
						  + "{spell_epic : " + _spell_epic.ToString() + "} "
						  + "{utility_common : " + _utility_common.ToString() + "} "
						  + "{utility_uncommon : " + _utility_uncommon.ToString() + "} "
						  + "{utility_rare : " + _utility_rare.ToString() + "} "
						  + "{utility_epic : " + _utility_epic.ToString() + "} "
						  + "{upgraded_chance : " + _upgraded_chance.ToString() + "} "
						  ;
				}
	  }

	  /// <summary>
	  /// Same singleton table pattern as the battle table: private constructor, nested holder, and
	  /// an enum whose numbers are the list indexes.
	  /// </summary>
	  public sealed class G2U_BossBattleCardDistribution : IGoogle2uDB
	  {
				/// <summary>
				/// The first read builds the three rows through the holder's static initializer;
				/// later reads return that same instance.
				/// </summary>
				public static G2U_BossBattleCardDistribution Instance
				{
					  get
					  {
							return NestedG2U_BossBattleCardDistribution.instance;
					  }
				}

				//-----------------------
				// INNER ENUM
				//-----------------------
				public enum rowIds
				{
					  /// <summary>
					  /// boss_001 is 0, boss_002 is 1 and boss_003 is 2, matching the order of the
					  /// Rows.Add calls below.
					  /// </summary>
					  boss_001,
					  boss_002,
					  boss_003
				}

				/// <summary>
				/// Text forms of the rowIds names in list order; lookups here parse the enum rather
				/// than search this array.
				/// </summary>
				public string[] rowNames = new string[] {
					  "boss_001",
					  "boss_002",
					  "boss_003"
				};

				// THE ROW TABLE
				public List<G2U_BossBattleCardDistributionRow> Rows = new List<G2U_BossBattleCardDistributionRow>();

				/// <summary>
				/// Adds one row per boss in rowIds order; the cells are text and the row
				/// constructor does the int conversion.
				/// </summary>
				private G2U_BossBattleCardDistribution()
				{
					  // For boss_001 the tier is 1 and the soul range 150 to 180; the card cells
					  // give 0+10+20+10 squad, 0+10+10+10 spell and the same for utility,
					  // totalling 100, with upgraded_chance 20.
					  Rows.Add(new G2U_BossBattleCardDistributionRow("boss_001", "1", "150", "180", "0", "10", "20", "10", "0", "10", "10", "10", "0", "10", "10", "10", "20"));
					  Rows.Add(new G2U_BossBattleCardDistributionRow("boss_002", "2", "200", "230", "0", "0", "20", "20", "0", "0", "20", "10", "0", "0", "20", "10", "35"));
					  Rows.Add(new G2U_BossBattleCardDistributionRow("boss_003", "3", "250", "280", "0", "0", "10", "30", "0", "0", "10", "20", "0", "0", "10", "20", "50"));
				}

				//-----------------------
				// ROW RETRIEVAL
				//-----------------------

				public IGoogle2uRow GetGenRow(string in_RowString)
				{
					  // Null marks failure; callers must test for it.
					  IGoogle2uRow ret = null;
					  try
					  {
							// "boss_003" parses to 2 and returns Rows[2]; "1" also parses, to
							// boss_002, and "7" parses but the indexer's
							// ArgumentOutOfRangeException, an ArgumentException, is caught below
							// just like a bad name or a null string.
							ret = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
					  }
					  catch (ArgumentException)
					  {
							// Logs and lets the method return null.
							Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
					  }
					  return ret;
				}

				/// <summary>
				/// Interface-typed read by enum; the cast number is used directly as the index.
				/// </summary>
				public IGoogle2uRow GetGenRow(rowIds in_RowID)
				{
					  IGoogle2uRow ret = null;
					  try
					  {
							// rowIds.boss_002 casts to 1, returning the tier 2 row.
							ret = Rows[(int)in_RowID];
					  }
					  catch (System.Collections.Generic.KeyNotFoundException in_Exception)
					  {
							Debug.LogError(in_RowID + " not found: " + in_Exception.Message);
					  }
					  return ret;
				}

				/// <summary>
				/// Concrete-typed read by enum, returning the same object as GetGenRow(rowIds).
				/// </summary>
				public G2U_BossBattleCardDistributionRow GetRow(rowIds in_RowID)
				{
					  G2U_BossBattleCardDistributionRow ret = null;
					  try
					  {
							ret = Rows[(int)in_RowID];
					  }
					  catch (System.Collections.Generic.KeyNotFoundException in_Exception)
					  {
							Debug.LogError(in_RowID + " not found: " + in_Exception.Message);
					  }
					  return ret;
				}

				/// <summary>
				/// Concrete-typed read by name, parsing and handling errors the same way as
				/// GetGenRow(string).
				/// </summary>
				public G2U_BossBattleCardDistributionRow GetRow(string in_RowString)
				{
					  G2U_BossBattleCardDistributionRow ret = null;
					  try
					  {
							// A misspelt name such as "Boss_001" fails the case-sensitive parse,
							// is logged below, and yields null.
							ret = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
					  }
					  catch (ArgumentException)
					  {
							Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
					  }
					  return ret;
				}

				//-------------------------------
				// SINGLETON INSTANCE REWRITE
				//-------------------------------
				class NestedG2U_BossBattleCardDistribution
				{
					  /// <summary>
					  /// Created once on first use of Instance; all callers share its Rows list,
					  /// and since the list and the row fields are public, a change made through
					  /// one caller is seen by all.
					  /// </summary>
					  internal static readonly G2U_BossBattleCardDistribution instance = new G2U_BossBattleCardDistribution();
				}
	  }
}
