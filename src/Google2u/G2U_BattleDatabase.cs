/*
 * Holds a fixed table of battle rows, built once in the private constructor and reached through
 * the singleton Instance. Every lookup turns a row id into a list position. The enum overloads
 * cast rowIds to its number, and the string overloads first run Enum.Parse to get that rowIds
 * value, so the order of the rowIds members must match the order of the Rows.Add calls exactly. A
 * failed string lookup logs an error through Unity's Debug.LogError and returns null instead of
 * throwing. The rowNames array repeats the ids as text in the same order.
 */
using System;
using System.Collections.Generic;
using Google2u;
using UnityEngine;

namespace Google2u
{
	  /// <summary>
	  /// Sealed with a private constructor, so the nested holder class is the only place an
	  /// instance is created; callers reach the table through Instance and share that one list.
	  /// </summary>
	  public sealed class G2U_BattleDatabase : IGoogle2uDB
	  {
				/// <summary>
				/// Reading this property touches the nested holder class, whose static field
				/// initializer builds the table; the runtime runs that type initialization a single
				/// time even when several threads read Instance at once.
				/// </summary>
				public static G2U_BattleDatabase Instance
				{
					  get
					  {
							return NestedG2U_BattleDatabase.instance;
					  }
				}

				//-----------------------
				// INNER ENUM
				//-----------------------
				public enum rowIds
				{
					  /// <summary>
					  /// Each member's underlying number is its position in Rows:
					  /// battleID_snow_T0_000 is 0 and battleID_snow_T1_001 is 1, so adding or
					  /// reordering a member without moving the matching Rows.Add call makes
					  /// lookups return a different battle.
					  /// </summary>
					  battleID_snow_T0_000,
					  battleID_snow_T1_001,
					  battleID_snow_T1_002,
					  battleID_snow_T1_003,
					  battleID_snow_T1_004,
					  battleID_snow_T1_005,
					  battleID_snow_T1_006,
					  battleID_snow_T1_007,
					  battleID_snow_T1_008,
					  battleID_snow_T1_009,
					  battleID_snow_T1_010,
					  battleID_snow_T1_011,
					  battleID_snow_T1_012,
					  battleID_snow_T1_013,
					  battleID_snow_T1_014,
					  battleID_snow_T1_015,
					  battleID_snow_T1_016,
					  battleID_snow_T1_017,
					  battleID_snow_T1_018,
					  battleID_snow_T1_019,
					  battleID_snow_T1_020,
					  battleID_snow_T1_021,
					  battleID_snow_T1_022,
					  /// <summary>
					  /// The T2 members begin at number 23, after the one T0 member and twenty-two
					  /// T1 members, so GetRow(rowIds.battleID_snow_T2_001) reads Rows[23].
					  /// </summary>
					  battleID_snow_T2_001,
					  battleID_snow_T2_002,
					  battleID_snow_T2_003,
					  battleID_snow_T2_004,
					  battleID_snow_T2_005,
					  battleID_snow_T2_006,
					  battleID_snow_T2_007,
					  battleID_snow_T2_008,
					  battleID_snow_T2_009,
					  battleID_snow_T2_010,
					  battleID_snow_T2_011,
					  battleID_snow_T2_012,
					  /// <summary>
					  /// The T3 members begin at number 35, and the last one, battleID_snow_T3_012,
					  /// is 46, giving 47 rows in all.
					  /// </summary>
					  battleID_snow_T3_001,
					  battleID_snow_T3_002,
					  battleID_snow_T3_003,
					  battleID_snow_T3_004,
					  battleID_snow_T3_005,
					  battleID_snow_T3_006,
					  battleID_snow_T3_007,
					  battleID_snow_T3_008,
					  battleID_snow_T3_009,
					  battleID_snow_T3_010,
					  battleID_snow_T3_011,
					  battleID_snow_T3_012
				}

				/// <summary>
				/// Text copies of the rowIds members in the same order, so rowNames[i] names the
				/// row at Rows[i]; the lookup methods here parse the enum instead of searching this
				/// array.
				/// </summary>
				public string[] rowNames = new string[] {
					  "battleID_snow_T0_000",
					  "battleID_snow_T1_001",
					  "battleID_snow_T1_002",
					  "battleID_snow_T1_003",
					  "battleID_snow_T1_004",
					  "battleID_snow_T1_005",
					  "battleID_snow_T1_006",
					  "battleID_snow_T1_007",
					  "battleID_snow_T1_008",
					  "battleID_snow_T1_009",
					  "battleID_snow_T1_010",
					  "battleID_snow_T1_011",
					  "battleID_snow_T1_012",
					  "battleID_snow_T1_013",
					  "battleID_snow_T1_014",
					  "battleID_snow_T1_015",
					  "battleID_snow_T1_016",
					  "battleID_snow_T1_017",
					  "battleID_snow_T1_018",
					  "battleID_snow_T1_019",
					  "battleID_snow_T1_020",
					  "battleID_snow_T1_021",
					  "battleID_snow_T1_022",
					  "battleID_snow_T2_001",
					  "battleID_snow_T2_002",
					  "battleID_snow_T2_003",
					  "battleID_snow_T2_004",
					  "battleID_snow_T2_005",
					  "battleID_snow_T2_006",
					  "battleID_snow_T2_007",
					  "battleID_snow_T2_008",
					  "battleID_snow_T2_009",
					  "battleID_snow_T2_010",
					  "battleID_snow_T2_011",
					  "battleID_snow_T2_012",
					  "battleID_snow_T3_001",
					  "battleID_snow_T3_002",
					  "battleID_snow_T3_003",
					  "battleID_snow_T3_004",
					  "battleID_snow_T3_005",
					  "battleID_snow_T3_006",
					  "battleID_snow_T3_007",
					  "battleID_snow_T3_008",
					  "battleID_snow_T3_009",
					  "battleID_snow_T3_010",
					  "battleID_snow_T3_011",
					  "battleID_snow_T3_012"
				};

				// THE ROW TABLE
				public List<G2U_BattleDatabaseRow> Rows = new List<G2U_BattleDatabaseRow>();

				/// <summary>
				/// Adds the rows in rowIds order, one Rows.Add per enum member; each row is given
				/// seven text cells and receives them in this order.
				/// </summary>
				private G2U_BattleDatabase()
				{
					  // The first cell repeats the id and the third holds the tier as text, "0"
					  // here and "1", "2" or "3" below, matching the T number in each id; this row
					  // alone has "FALSE" as its last cell.
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T0_000", "snow", "0", "map_snow_small_000", "ArmyID_snow_T1_001", "PatternID_tutorial_001", "FALSE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_001", "snow", "1", "map_snow_small_002", "ArmyID_snow_T1_002", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_002", "snow", "1", "map_snow_small_003", "ArmyID_snow_T1_001", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_003", "snow", "1", "map_snow_small_004", "ArmyID_snow_T1_002", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_004", "snow", "1", "map_snow_small_005", "ArmyID_snow_T1_001", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_005", "snow", "1", "map_snow_small_006", "ArmyID_snow_T1_002", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_006", "snow", "1", "map_snow_small_007", "ArmyID_snow_T1_001", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_007", "snow", "1", "map_snow_small_008", "ArmyID_snow_T1_002", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_008", "snow", "1", "map_snow_small_009", "ArmyID_snow_T1_001", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_009", "snow", "1", "map_snow_small_010", "ArmyID_snow_T1_002", "PatternID_easy_003", "TRUE"));
					  // From T1_010 to T1_018 the ids stay under snow while the map cells, and for
					  // T1_010 to T1_014 the army cells as well, name plains entries.
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_010", "snow", "1", "map_plains_small_002", "ArmyID_plains_T1_001", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_011", "snow", "1", "map_plains_small_003", "ArmyID_plains_T1_002", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_012", "snow", "1", "map_plains_small_004", "ArmyID_plains_T1_001", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_013", "snow", "1", "map_plains_small_005", "ArmyID_plains_T1_002", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_014", "snow", "1", "map_plains_small_006", "ArmyID_plains_T1_001", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_015", "snow", "1", "map_plains_small_007", "ArmyID_snow_T1_001", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_016", "snow", "1", "map_plains_small_008", "ArmyID_snow_T1_002", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_017", "snow", "1", "map_plains_small_009", "ArmyID_snow_T1_001", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_018", "snow", "1", "map_plains_small_010", "ArmyID_snow_T1_002", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_019", "snow", "1", "map_snow_medium_005", "ArmyID_snow_T1_001", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_020", "snow", "1", "map_snow_medium_006", "ArmyID_snow_T1_002", "PatternID_easy_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_021", "snow", "1", "map_plains_medium_005", "ArmyID_snow_T1_001", "PatternID_easy_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T1_022", "snow", "1", "map_plains_medium_006", "ArmyID_snow_T1_002", "PatternID_easy_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_001", "snow", "2", "map_snow_medium_001", "ArmyID_snow_T1_001", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_002", "snow", "2", "map_snow_medium_002", "ArmyID_snow_T1_002", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_003", "snow", "2", "map_snow_medium_003", "ArmyID_snow_T1_001", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_004", "snow", "2", "map_snow_medium_004", "ArmyID_snow_T1_002", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_005", "snow", "2", "map_snow_medium_005", "ArmyID_snow_T1_001", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_006", "snow", "2", "map_snow_medium_006", "ArmyID_snow_T1_002", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_007", "snow", "2", "map_plains_medium_001", "ArmyID_plains_T1_001", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_008", "snow", "2", "map_plains_medium_002", "ArmyID_plains_T1_002", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_009", "snow", "2", "map_plains_medium_003", "ArmyID_plains_T1_001", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_010", "snow", "2", "map_plains_medium_004", "ArmyID_plains_T1_002", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_011", "snow", "2", "map_plains_medium_005", "ArmyID_plains_T1_001", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T2_012", "snow", "2", "map_plains_medium_006", "ArmyID_plains_T1_002", "PatternID_medium_003", "TRUE"));
					  // The T3 rows pair large maps with T2 armies, cycling through four armies
					  // and three medium patterns.
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_001", "snow", "3", "map_snow_large_001", "ArmyID_snow_T2_001", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_002", "snow", "3", "map_snow_large_002", "ArmyID_snow_T2_002", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_003", "snow", "3", "map_snow_large_003", "ArmyID_snow_T2_003", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_004", "snow", "3", "map_snow_large_004", "ArmyID_snow_T2_004", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_005", "snow", "3", "map_snow_large_005", "ArmyID_snow_T2_001", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_006", "snow", "3", "map_snow_large_006", "ArmyID_snow_T2_002", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_007", "snow", "3", "map_plains_large_001", "ArmyID_plains_T2_001", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_008", "snow", "3", "map_plains_large_002", "ArmyID_plains_T2_002", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_009", "snow", "3", "map_plains_large_003", "ArmyID_plains_T2_003", "PatternID_medium_003", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_010", "snow", "3", "map_plains_large_004", "ArmyID_plains_T2_004", "PatternID_medium_001", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_011", "snow", "3", "map_plains_large_005", "ArmyID_plains_T2_001", "PatternID_medium_002", "TRUE"));
					  Rows.Add(new G2U_BattleDatabaseRow("battleID_snow_T3_012", "snow", "3", "map_plains_large_006", "ArmyID_plains_T2_002", "PatternID_medium_003", "TRUE"));
				}

				//-----------------------
				// ROW RETRIEVAL
				//-----------------------

				public IGoogle2uRow GetGenRow(string in_RowString)
				{
					  // Stays null when the lookup fails, so callers must check for null instead
					  // of expecting an exception.
					  IGoogle2uRow ret = null;
					  try
					  {
							// Enum.Parse matches names case-sensitively and also accepts a number
							// as text: "battleID_snow_T1_002" gives 2 and Rows[2], and "5" gives
							// Rows[5] directly. A number past 46 parses, but the list indexer then
							// throws ArgumentOutOfRangeException, which derives from
							// ArgumentException and so is caught here too, as is the
							// ArgumentNullException from a null string.
							ret = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
					  }
					  catch (ArgumentException)
					  {
							// Logs the failure and falls through to return null.
							Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
					  }
					  return ret;
				}

				/// <summary>
				/// Returns the same row object as GetRow(rowIds), typed as the shared IGoogle2uRow
				/// interface so generic code can read any table.
				/// </summary>
				public IGoogle2uRow GetGenRow(rowIds in_RowID)
				{
					  IGoogle2uRow ret = null;
					  try
					  {
							// The enum's number is the list index; no name lookup takes place, so
							// this is a direct constant-time read.
							ret = Rows[(int)in_RowID];
					  }
					  catch (System.Collections.Generic.KeyNotFoundException in_Exception)
					  {
							Debug.LogError(in_RowID + " not found: " + in_Exception.Message);
					  }
					  return ret;
				}

				/// <summary>
				/// Typed overload for callers that need the concrete row class; it reads the same
				/// Rows entry as GetGenRow(rowIds).
				/// </summary>
				public G2U_BattleDatabaseRow GetRow(rowIds in_RowID)
				{
					  G2U_BattleDatabaseRow ret = null;
					  try
					  {
							// rowIds.battleID_snow_T3_001 casts to 35, so this returns the 36th
							// row added in the constructor.
							ret = Rows[(int)in_RowID];
					  }
					  catch (System.Collections.Generic.KeyNotFoundException in_Exception)
					  {
							Debug.LogError(in_RowID + " not found: " + in_Exception.Message);
					  }
					  return ret;
				}

				/// <summary>
				/// Typed counterpart of GetGenRow(string), with the same parsing, logging and null
				/// result on a bad name.
				/// </summary>
				public G2U_BattleDatabaseRow GetRow(string in_RowString)
				{
					  G2U_BattleDatabaseRow ret = null;
					  try
					  {
							// Parses then indexes in one step; a lookup by "battleID_snow_T2_012"
							// yields 34 and Rows[34].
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
				class NestedG2U_BattleDatabase
				{
					  /// <summary>
					  /// Built the first time the holder class is used, which happens through
					  /// Instance; the constructor fills all 47 rows then, and every later call
					  /// reuses this object.
					  /// </summary>
					  internal static readonly G2U_BattleDatabase instance = new G2U_BattleDatabase();
				}
	  }
}
