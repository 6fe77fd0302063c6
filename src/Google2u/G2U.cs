/*
 * Holds two tables of building data written as C# literals: each table class fills its list once,
 * from spreadsheet-style text, the first time its Instance is read, and each row class parses that
 * text into typed fields. G2U_BuildingRow carries per-building stats such as size, health, gold
 * output and a capture flag, while G2U_BuildingAttacks_BasicRow carries attack damage, timing,
 * range, area and projectile settings. Lookups turn a rowIds value, or a string parsed into one,
 * into a position in Rows, so enum order and insertion order must match. Rows also give their
 * values back as strings by column index or by column name through the IGoogle2uRow members.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	#region G2U.G2U_BuildingRow
	/// <summary>
	/// One building record, parsed from nine text cells plus an id; the id is not kept, so a row
	/// cannot tell which rowIds entry it came from, and only its position in G2U_Building.Rows ties
	/// it to one.
	/// </summary>
	[System.Serializable]
	public class G2U_BuildingRow : IGoogle2uRow
	{
		/// <summary>
		/// Public fields hold the parsed values; a cell that fails to parse leaves its field at the
		/// type default (0, 0f or false) rather than stopping construction.
		/// </summary>
		public string _name;
		public int _xSize;
		public int _zSize;
		public int _health;
		/// <summary>
		/// Read as a float, so fractional sheet text such as "0.4" or "0.8" is kept as is; the int
		/// fields would reject such text.
		/// </summary>
		public float _goldSpawnRate;
		public int _goldPerSpawn;
		public int _population;
		public float _viewDistance;
		public bool _canBeCaptured;
		/// <summary>
		/// Takes every cell as a string, in sheet column order, and converts each in turn; a bad
		/// cell logs an error and the remaining cells are still converted, so a partly valid row is
		/// still produced.
		/// </summary>
		public G2U_BuildingRow(string __id, string __name, string __xSize, string __zSize, string __health, string __goldSpawnRate, string __goldPerSpawn, string __population, string __viewDistance, string __canBeCaptured)
		{
			// Only this text column is trimmed; the numeric and bool cells go straight to
			// TryParse.
			_name = __name.Trim();
			int _xSizeTempInt;
			// NumberStyles.Any with the invariant culture makes "1" or "2000" parse the same on
			// every machine locale; Any also allows a decimal point, so "1.0" is accepted as 1
			// while "1.5" is rejected.
			if(int.TryParse(__xSize, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _xSizeTempInt))
			{
				_xSize = _xSizeTempInt;
			}
			else
			{
				// The failure path only logs; _xSize keeps its default of 0, and the same holds
				// for each later numeric column.
				Debug.LogError("Failed To Convert _xSize string: " + __xSize + " to int");
			}
			int _zSizeTempInt;
			if(int.TryParse(__zSize, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _zSizeTempInt))
			{
				_zSize = _zSizeTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _zSize string: " + __zSize + " to int");
			}
			int _healthTempInt;
			if(int.TryParse(__health, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _healthTempInt))
			{
				_health = _healthTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _health string: " + __health + " to int");
			}
			float _goldSpawnRateTempFloat;
			// Invariant culture means "0.4" becomes 0.4f even where the local decimal separator is
			// a comma.
			if(float.TryParse(__goldSpawnRate, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _goldSpawnRateTempFloat))
			{
				_goldSpawnRate = _goldSpawnRateTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _goldSpawnRate string: " + __goldSpawnRate + " to float");
			}
			int _goldPerSpawnTempInt;
			if(int.TryParse(__goldPerSpawn, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _goldPerSpawnTempInt))
			{
				_goldPerSpawn = _goldPerSpawnTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _goldPerSpawn string: " + __goldPerSpawn + " to int");
			}
			int _populationTempInt;
			if(int.TryParse(__population, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _populationTempInt))
			{
				_population = _populationTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _population string: " + __population + " to int");
			}
			float _viewDistanceTempFloat;
			if(float.TryParse(__viewDistance, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _viewDistanceTempFloat))
			{
				_viewDistance = _viewDistanceTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _viewDistance string: " + __viewDistance + " to float");
			}
			bool _canBeCapturedTempBool;
			// bool.TryParse ignores letter case, so the sheet's "TRUE" and "FALSE" parse, but "1",
			// "0" or "yes" fail and leave the field false.
			if(bool.TryParse(__canBeCaptured, out _canBeCapturedTempBool))
			{
				_canBeCaptured = _canBeCapturedTempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _canBeCaptured string: " + __canBeCaptured + " to bool");
			}

		}
		/// <summary>
		/// Counts the stored columns, not the constructor arguments: nine, because the id is
		/// dropped; valid indexes for the indexer are 0 to 8.
		/// </summary>
		public int Length
		{
			get
			{
				return 9;
			}
		}
		/// <summary>
		/// Read-only positional access that goes through GetStringDataByIndex, so it shares its
		/// out-of-range behaviour.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Maps a column position to the matching field in declaration order, 0 for _name through 8
		/// for _canBeCaptured; for the PlayerBase row, index 3 gives "2000".
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			// Stays empty for any index with no case, including negatives and 9 or more, so
			// callers get "" instead of an exception.
			string returnString = string.Empty;
			switch (index)
			{
				case 0:
				{
					returnString = _name.ToString();
					break;
				}
				case 1:
				{
					returnString = _xSize.ToString();
					break;
				}
				case 2:
				{
					returnString = _zSize.ToString();
					break;
				}
				case 3:
				{
					returnString = _health.ToString();
					break;
				}
				case 4:
				{
					// Float ToString() uses the current culture, so the text can differ from the
					// invariant-culture sheet text it was parsed from, for example "0,4" on a
					// comma-decimal locale.
					returnString = _goldSpawnRate.ToString();
					break;
				}
				case 5:
				{
					returnString = _goldPerSpawn.ToString();
					break;
				}
				case 6:
				{
					returnString = _population.ToString();
					break;
				}
				case 7:
				{
					returnString = _viewDistance.ToString();
					break;
				}
				case 8:
				{
					// bool.ToString() yields "True" or "False", not the upper-case form stored in
					// the sheet.
					returnString = _canBeCaptured.ToString();
					break;
				}
			}
			return returnString;
		}
		/// <summary>
		/// Same values as the index lookup but keyed by sheet column name; keys are the field names
		/// without their leading underscore.
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			// String switch matching is exact and case-sensitive, so "Health" or a null key
			// matches nothing and the method returns "".
			switch (colID)
			{
				case "name":
				{
					returnString = _name.ToString();
					break;
				}
				case "xSize":
				{
					returnString = _xSize.ToString();
					break;
				}
				case "zSize":
				{
					returnString = _zSize.ToString();
					break;
				}
				case "health":
				{
					returnString = _health.ToString();
					break;
				}
				case "goldSpawnRate":
				{
					returnString = _goldSpawnRate.ToString();
					break;
				}
				case "goldPerSpawn":
				{
					returnString = _goldPerSpawn.ToString();
					break;
				}
				case "population":
				{
					returnString = _population.ToString();
					break;
				}
				case "viewDistance":
				{
					returnString = _viewDistance.ToString();
					break;
				}
				case "canBeCaptured":
				{
					returnString = _canBeCaptured.ToString();
					break;
				}
			}
			return returnString;
		}
		/// <summary>
		/// Concatenates every column as "{name : value} " blocks in field order, for example "{name
		/// : PlayerBase} {xSize : 1} ..." with a trailing space after the last block.
		/// </summary>
		public override string ToString()
		{
			return string.Empty
			+ "{name : " + _name.ToString() + "} " 
			+ "{xSize : " + _xSize.ToString() + "} " 
			+ "{zSize : " + _zSize.ToString() + "} " 
			+ "{health : " + _health.ToString() + "} " 
			+ "{goldSpawnRate : " + _goldSpawnRate.ToString() + "} " 
			+ "{goldPerSpawn : " + _goldPerSpawn.ToString() + "} " 
			+ "{population : " + _population.ToString() + "} " 
			+ "{viewDistance : " + _viewDistance.ToString() + "} " 
			+ "{canBeCaptured : " + _canBeCaptured.ToString() + "} " 
			;
		}
	}
	#endregion

	#region G2U.G2U_Building

	/// <summary>
	/// Table of all building rows, reachable only through Instance because the constructor is
	/// private.
	/// </summary>
	public sealed class G2U_Building : IGoogle2uDB
	{
		/// <summary>
		/// Reading Instance first triggers Nested's type initializer, which builds the single
		/// table; later reads return that same object.
		/// </summary>
		public static G2U_Building Instance
		{
			get
			{
				return Nested.instance;
			}
		}

		/// <summary>
		/// Holding the instance in a nested class delays construction until Instance is first used,
		/// and the runtime runs a type initializer only once even when several threads reach it
		/// together.
		/// </summary>
		private class Nested
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforeFieldInit
			static Nested()
			{
			}

			/// <summary>
			/// Created exactly once, so the eleven Rows.Add calls in the constructor also run only
			/// once per process.
			/// </summary>
			internal static readonly G2U_Building instance = new G2U_Building();
		}

		/// <summary>
		/// Ids listed in the same order as rowIds and Rows; entry n names the row at Rows[n].
		/// </summary>
		public string[] rowNames = new string[] { 
			"BuildingID_001"
			,"BuildingID_002"
			,"BuildingID_003"
			,"BuildingID_004"
			,"BuildingID_005"
			,"BuildingID_006"
			,"BuildingID_007"
			,"BuildingID_008"
			,"BuildingID_009"
			,"BuildingID_010"
			,"BuildingID_011"
		 };

		/// <summary>
		/// Each member's implicit value, 0 through 10, is used directly as a Rows index, so
		/// BuildingID_010 resolves to Rows[9]; inserting or reordering members without changing
		/// Rows in step makes lookups return the wrong building.
		/// </summary>
		public enum rowIds
		{
			BuildingID_001
			,BuildingID_002
			,BuildingID_003
			,BuildingID_004
			,BuildingID_005
			,BuildingID_006
			,BuildingID_007
			,BuildingID_008
			,BuildingID_009
			,BuildingID_010
			,BuildingID_011
		 };


		/// <summary>
		/// Public and mutable; adding, removing or reordering entries changes which row each rowIds
		/// value selects.
		/// </summary>
		public List<G2U_BuildingRow> Rows = new List<G2U_BuildingRow>();

		/// <summary>
		/// Adds rows in rowIds order, one constructor call per sheet row; any cell that fails to
		/// parse is logged during this first Instance access.
		/// </summary>
		private G2U_Building()
		{ 
			// Traced through the row constructor: health "2000" becomes 2000, goldSpawnRate "0.4"
			// becomes 0.4f, population "0" becomes 0, canBeCaptured "FALSE" becomes false.
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_001"
			 ,"PlayerBase"
			 ,"1"
			 ,"1"
			 ,"2000"
			 ,"0.4"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_002"
			 ,"EnemyBase"
			 ,"1"
			 ,"1"
			 ,"3000"
			 ,"0.4"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_003"
			 ,"Village"
			 ,"1"
			 ,"1"
			 ,"1800"
			 ,"0.8"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"TRUE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_004"
			 ,"EnemyBaseSnow"
			 ,"1"
			 ,"1"
			 ,"3000"
			 ,"0.4"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_005"
			 ,"VillageSnow"
			 ,"1"
			 ,"1"
			 ,"1800"
			 ,"0.8"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"TRUE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_006"
			 ,"EnemyBaseDesert"
			 ,"1"
			 ,"1"
			 ,"3000"
			 ,"0.4"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_007"
			 ,"VillageDesert"
			 ,"1"
			 ,"1"
			 ,"1800"
			 ,"0.8"
			 ,"1"
			 ,"0"
			 ,"12"
			 ,"TRUE"
			 ));
			// Here goldPerSpawn is "0", so _goldPerSpawn becomes 0 while _goldSpawnRate parses to
			// 1f from the integer-looking text "1".
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_008"
			 ,"large gold mine"
			 ,"1"
			 ,"1"
			 ,"1000"
			 ,"1"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_009"
			 ,"barracks"
			 ,"1"
			 ,"1"
			 ,"2000"
			 ,"1"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_010"
			 ,"guard tower"
			 ,"1"
			 ,"1"
			 ,"1000"
			 ,"1"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingRow(
			 "BuildingID_011"
			 ,"castle"
			 ,"1"
			 ,"1"
			 ,"3000"
			 ,"1"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"FALSE"
			 ));
		}
		
				
		/// <summary>
		/// Returns the row through the IGoogle2uRow interface, or null with a logged error when the
		/// string cannot be resolved.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow returnRow = null;
			try
			{
				// Enum.Parse is case-sensitive and also accepts numeric text, so "BuildingID_003"
				// and "2" both give Rows[2]; a number past the end such as "20" makes the list
				// indexer throw ArgumentOutOfRangeException, which derives from ArgumentException
				// and is caught below.
				returnRow = Rows[(int)System.Enum.Parse(typeof(G2U_Building.rowIds),in_RowString)];
			}
			catch(System.ArgumentException)
			{
				// Also reached for a null argument, since ArgumentNullException derives from
				// ArgumentException; the message is the same in every case and the method returns
				// null.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnRow;
		}
					
		/// <summary>
		/// Typed-id variant; the enum value is cast straight to a list position, so BuildingID_001
		/// gives Rows[0].
		/// </summary>
		public IGoogle2uRow GetGenRow(G2U_Building.rowIds in_RowID) 
		{
			IGoogle2uRow returnRow = null;
			try
			{
				// No name lookup happens here; the result depends only on the enum's numeric value
				// and the current order of Rows.
				returnRow = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException toBeCaught)
			{
				Debug.LogError(in_RowID + " not found: " + toBeCaught.Message); 
			}
			return returnRow;
		}
					
		/// <summary>
		/// Same lookup as the enum GetGenRow, but returns the concrete G2U_BuildingRow so callers
		/// can read fields without casting.
		/// </summary>
		public G2U_BuildingRow GetRow(G2U_Building.rowIds in_RowID) 
		{
			G2U_BuildingRow returnRow = null;
			try
			{
				returnRow = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException toBeCaught)
			{
				Debug.LogError(in_RowID + " not found: " + toBeCaught.Message); 
			}
			return returnRow;
		}
		/// <summary>
		/// String lookup returning the concrete row type; it resolves names and numeric text like
		/// the string GetGenRow and logs and returns null under the same conditions.
		/// </summary>
		public G2U_BuildingRow GetRow(string in_RowString) 
		{
			G2U_BuildingRow returnRow = null;
			try
			{
				returnRow = Rows[(int)System.Enum.Parse(typeof(G2U_Building.rowIds),in_RowString)];
			}
			catch(System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration."); 
			}
			return returnRow;
		}
	}
	#endregion

	#region G2U.G2U_BuildingAttacks_BasicRow
	/// <summary>
	/// One building's basic attack, parsed from 27 value cells after an id cell that is not stored;
	/// timing, range and projectile values are floats, hit counts are ints, and the motion, area,
	/// target and effect columns stay as text.
	/// </summary>
	[System.Serializable]
	public class G2U_BuildingAttacks_BasicRow : IGoogle2uRow
	{
		/// <summary>
		/// Each numeric field keeps its default 0 when its cell fails to parse, so a bad damage
		/// cell yields 0 damage rather than an exception.
		/// </summary>
		public float _minDamage;
		public float _maxDamage;
		public float _criticalRate;
		public float _critDamageMultiplier;
		public int _hitsPerAttack;
		public float _hitDelay;
		public float _attackSpeed;
		public float _castTime;
		public float _animationTime;
		public float _attackCooldown;
		public int _attackCountBeforeRest;
		public float _restTime;
		public float _attackRange;
		/// <summary>
		/// Text columns are stored trimmed and not checked against any set of allowed values here,
		/// so "RangedParabolic" or "AOE_Circle(4)" are kept verbatim.
		/// </summary>
		public string _attackMotion;
		public string _aoe;
		public float _aoeRange;
		public string _targetTo;
		public string _attackEffect_1;
		public string _attackEffect_2;
		public string _attackEffect_3;
		public float _knockbackPower;
		public float _speed;
		public float _deceleration;
		public float _projectileLifetime;
		public bool _isHoming;
		public bool _ignoreOtherThanTarget;
		public bool _isPiercing;
		/// <summary>
		/// Twenty-eight parameters but only 27 columns stored, because __ID is discarded; arguments
		/// must come in sheet column order since all are strings and a swap would not be caught by
		/// the compiler.
		/// </summary>
		public G2U_BuildingAttacks_BasicRow(string __ID, string __minDamage, string __maxDamage, string __criticalRate, string __critDamageMultiplier, string __hitsPerAttack, string __hitDelay, string __attackSpeed, string __castTime, string __animationTime, string __attackCooldown, string __attackCountBeforeRest, string __restTime, string __attackRange, string __attackMotion, string __aoe, string __aoeRange, string __targetTo, string __attackEffect_1, string __attackEffect_2, string __attackEffect_3, string __knockbackPower, string __speed, string __deceleration, string __projectileLifetime, string __isHoming, string __ignoreOtherThanTarget, string __isPiercing)
		{
			float _minDamageTempFloat;
			// Same invariant-culture rule as the building row: "0.10" becomes 0.1f and "2.00"
			// becomes 2f on any machine locale.
			if(float.TryParse(__minDamage, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _minDamageTempFloat))
			{
				_minDamage = _minDamageTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _minDamage string: " + __minDamage + " to float");
			}
			float _maxDamageTempFloat;
			if(float.TryParse(__maxDamage, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _maxDamageTempFloat))
			{
				_maxDamage = _maxDamageTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _maxDamage string: " + __maxDamage + " to float");
			}
			float _criticalRateTempFloat;
			if(float.TryParse(__criticalRate, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _criticalRateTempFloat))
			{
				_criticalRate = _criticalRateTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _criticalRate string: " + __criticalRate + " to float");
			}
			float _critDamageMultiplierTempFloat;
			if(float.TryParse(__critDamageMultiplier, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _critDamageMultiplierTempFloat))
			{
				_critDamageMultiplier = _critDamageMultiplierTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _critDamageMultiplier string: " + __critDamageMultiplier + " to float");
			}
			int _hitsPerAttackTempInt;
			if(int.TryParse(__hitsPerAttack, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _hitsPerAttackTempInt))
			{
				_hitsPerAttack = _hitsPerAttackTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _hitsPerAttack string: " + __hitsPerAttack + " to int");
			}
			float _hitDelayTempFloat;
			if(float.TryParse(__hitDelay, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _hitDelayTempFloat))
			{
				_hitDelay = _hitDelayTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _hitDelay string: " + __hitDelay + " to float");
			}
			float _attackSpeedTempFloat;
			if(float.TryParse(__attackSpeed, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _attackSpeedTempFloat))
			{
				_attackSpeed = _attackSpeedTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _attackSpeed string: " + __attackSpeed + " to float");
			}
			float _castTimeTempFloat;
			if(float.TryParse(__castTime, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _castTimeTempFloat))
			{
				_castTime = _castTimeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _castTime string: " + __castTime + " to float");
			}
			float _animationTimeTempFloat;
			if(float.TryParse(__animationTime, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _animationTimeTempFloat))
			{
				_animationTime = _animationTimeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _animationTime string: " + __animationTime + " to float");
			}
			float _attackCooldownTempFloat;
			if(float.TryParse(__attackCooldown, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _attackCooldownTempFloat))
			{
				_attackCooldown = _attackCooldownTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _attackCooldown string: " + __attackCooldown + " to float");
			}
			int _attackCountBeforeRestTempInt;
			if(int.TryParse(__attackCountBeforeRest, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _attackCountBeforeRestTempInt))
			{
				_attackCountBeforeRest = _attackCountBeforeRestTempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _attackCountBeforeRest string: " + __attackCountBeforeRest + " to int");
			}
			float _restTimeTempFloat;
			if(float.TryParse(__restTime, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _restTimeTempFloat))
			{
				_restTime = _restTimeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _restTime string: " + __restTime + " to float");
			}
			float _attackRangeTempFloat;
			if(float.TryParse(__attackRange, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _attackRangeTempFloat))
			{
				_attackRange = _attackRangeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _attackRange string: " + __attackRange + " to float");
			}
			// Empty cells such as the three attack effect columns in every shown row become empty
			// strings after Trim.
			_attackMotion = __attackMotion.Trim();
			_aoe = __aoe.Trim();
			float _aoeRangeTempFloat;
			if(float.TryParse(__aoeRange, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _aoeRangeTempFloat))
			{
				_aoeRange = _aoeRangeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _aoeRange string: " + __aoeRange + " to float");
			}
			_targetTo = __targetTo.Trim();
			_attackEffect_1 = __attackEffect_1.Trim();
			_attackEffect_2 = __attackEffect_2.Trim();
			_attackEffect_3 = __attackEffect_3.Trim();
			float _knockbackPowerTempFloat;
			if(float.TryParse(__knockbackPower, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _knockbackPowerTempFloat))
			{
				_knockbackPower = _knockbackPowerTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _knockbackPower string: " + __knockbackPower + " to float");
			}
			float _speedTempFloat;
			if(float.TryParse(__speed, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _speedTempFloat))
			{
				_speed = _speedTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _speed string: " + __speed + " to float");
			}
			float _decelerationTempFloat;
			if(float.TryParse(__deceleration, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _decelerationTempFloat))
			{
				_deceleration = _decelerationTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _deceleration string: " + __deceleration + " to float");
			}
			float _projectileLifetimeTempFloat;
			if(float.TryParse(__projectileLifetime, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _projectileLifetimeTempFloat))
			{
				_projectileLifetime = _projectileLifetimeTempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _projectileLifetime string: " + __projectileLifetime + " to float");
			}
			// Case-insensitive parse as in the building row; each shown row passes "FALSE", giving
			// false for all three flags.
			bool _isHomingTempBool;
			if(bool.TryParse(__isHoming, out _isHomingTempBool))
			{
				_isHoming = _isHomingTempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _isHoming string: " + __isHoming + " to bool");
			}
			bool _ignoreOtherThanTargetTempBool;
			if(bool.TryParse(__ignoreOtherThanTarget, out _ignoreOtherThanTargetTempBool))
			{
				_ignoreOtherThanTarget = _ignoreOtherThanTargetTempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _ignoreOtherThanTarget string: " + __ignoreOtherThanTarget + " to bool");
			}
			bool _isPiercingTempBool;
			if(bool.TryParse(__isPiercing, out _isPiercingTempBool))
			{
				_isPiercing = _isPiercingTempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _isPiercing string: " + __isPiercing + " to bool");
			}

		}
		/// <summary>
		/// Twenty-seven stored columns, so valid indexes run 0 to 26; the unstored ID is not
		/// counted.
		/// </summary>
		public int Length
		{
			get
			{
				return 27;
			}
		}
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Index follows field declaration order, 0 for _minDamage through 26 for _isPiercing; for
		/// the BuildingID_002 row, index 1 gives "17" and index 12 gives "12".
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;
			switch (index)
			{
				case 0:
				{
					returnString = _minDamage.ToString();
					break;
				}
				case 1:
				{
					returnString = _maxDamage.ToString();
					break;
				}
				case 2:
				{
					returnString = _criticalRate.ToString();
					break;
				}
				case 3:
				{
					returnString = _critDamageMultiplier.ToString();
					break;
				}
				case 4:
				{
					returnString = _hitsPerAttack.ToString();
					break;
				}
				case 5:
				{
					returnString = _hitDelay.ToString();
					break;
				}
				case 6:
				{
					returnString = _attackSpeed.ToString();
					break;
				}
				case 7:
				{
					returnString = _castTime.ToString();
					break;
				}
				case 8:
				{
					returnString = _animationTime.ToString();
					break;
				}
				case 9:
				{
					returnString = _attackCooldown.ToString();
					break;
				}
				case 10:
				{
					returnString = _attackCountBeforeRest.ToString();
					break;
				}
				case 11:
				{
					returnString = _restTime.ToString();
					break;
				}
				case 12:
				{
					returnString = _attackRange.ToString();
					break;
				}
				case 13:
				{
					returnString = _attackMotion.ToString();
					break;
				}
				case 14:
				{
					returnString = _aoe.ToString();
					break;
				}
				case 15:
				{
					returnString = _aoeRange.ToString();
					break;
				}
				case 16:
				{
					returnString = _targetTo.ToString();
					break;
				}
				case 17:
				{
					returnString = _attackEffect_1.ToString();
					break;
				}
				case 18:
				{
					returnString = _attackEffect_2.ToString();
					break;
				}
				case 19:
				{
					returnString = _attackEffect_3.ToString();
					break;
				}
				case 20:
				{
					returnString = _knockbackPower.ToString();
					break;
				}
				case 21:
				{
					returnString = _speed.ToString();
					break;
				}
				case 22:
				{
					returnString = _deceleration.ToString();
					break;
				}
				case 23:
				{
					returnString = _projectileLifetime.ToString();
					break;
				}
				case 24:
				{
					returnString = _isHoming.ToString();
					break;
				}
				case 25:
				{
					returnString = _ignoreOtherThanTarget.ToString();
					break;
				}
				case 26:
				{
					returnString = _isPiercing.ToString();
					break;
				}
			}
			return returnString;
		}
		/// <summary>
		/// Keys are the sheet column names, matched exactly; an unknown or null key returns "".
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			switch (colID)
			{
				case "minDamage":
				{
					returnString = _minDamage.ToString();
					break;
				}
				case "maxDamage":
				{
					returnString = _maxDamage.ToString();
					break;
				}
				case "criticalRate":
				{
					returnString = _criticalRate.ToString();
					break;
				}
				case "critDamageMultiplier":
				{
					returnString = _critDamageMultiplier.ToString();
					break;
				}
				case "hitsPerAttack":
				{
					returnString = _hitsPerAttack.ToString();
					break;
				}
				case "hitDelay":
				{
					returnString = _hitDelay.ToString();
					break;
				}
				case "attackSpeed":
				{
					returnString = _attackSpeed.ToString();
					break;
				}
				case "castTime":
				{
					returnString = _castTime.ToString();
					break;
				}
				case "animationTime":
				{
					returnString = _animationTime.ToString();
					break;
				}
				case "attackCooldown":
				{
					returnString = _attackCooldown.ToString();
					break;
				}
				case "attackCountBeforeRest":
				{
					returnString = _attackCountBeforeRest.ToString();
					break;
				}
				case "restTime":
				{
					returnString = _restTime.ToString();
					break;
				}
				case "attackRange":
				{
					returnString = _attackRange.ToString();
					break;
				}
				case "attackMotion":
				{
					returnString = _attackMotion.ToString();
					break;
				}
				case "aoe":
				{
					returnString = _aoe.ToString();
					break;
				}
				case "aoeRange":
				{
					returnString = _aoeRange.ToString();
					break;
				}
				case "targetTo":
				{
					returnString = _targetTo.ToString();
					break;
				}
				case "attackEffect_1":
				{
					returnString = _attackEffect_1.ToString();
					break;
				}
				case "attackEffect_2":
				{
					returnString = _attackEffect_2.ToString();
					break;
				}
				case "attackEffect_3":
				{
					returnString = _attackEffect_3.ToString();
					break;
				}
				case "knockbackPower":
				{
					returnString = _knockbackPower.ToString();
					break;
				}
				case "speed":
				{
					returnString = _speed.ToString();
					break;
				}
				case "deceleration":
				{
					returnString = _deceleration.ToString();
					break;
				}
				case "projectileLifetime":
				{
					returnString = _projectileLifetime.ToString();
					break;
				}
				case "isHoming":
				{
					returnString = _isHoming.ToString();
					break;
				}
				case "ignoreOtherThanTarget":
				{
					returnString = _ignoreOtherThanTarget.ToString();
					break;
				}
				case "isPiercing":
				{
					returnString = _isPiercing.ToString();
					break;
				}
			}
			return returnString;
		}
		/// <summary>
		/// Produces all 27 columns as "{name : value} " blocks, using current-culture formatting
		/// for the float values.
		/// </summary>
		public override string ToString()
		{
			return string.Empty
			+ "{minDamage : " + _minDamage.ToString() + "} " 
			+ "{maxDamage : " + _maxDamage.ToString() + "} " 
			+ "{criticalRate : " + _criticalRate.ToString() + "} " 
			+ "{critDamageMultiplier : " + _critDamageMultiplier.ToString() + "} " 
			+ "{hitsPerAttack : " + _hitsPerAttack.ToString() + "} " 
			+ "{hitDelay : " + _hitDelay.ToString() + "} " 
			+ "{attackSpeed : " + _attackSpeed.ToString() + "} " 
			+ "{castTime : " + _castTime.ToString() + "} " 
			+ "{animationTime : " + _animationTime.ToString() + "} " 
			+ "{attackCooldown : " + _attackCooldown.ToString() + "} " 
			+ "{attackCountBeforeRest : " + _attackCountBeforeRest.ToString() + "} " 
			+ "{restTime : " + _restTime.ToString() + "} " 
			+ "{attackRange : " + _attackRange.ToString() + "} " 
			+ "{attackMotion : " + _attackMotion.ToString() + "} " 
			+ "{aoe : " + _aoe.ToString() + "} " 
			+ "{aoeRange : " + _aoeRange.ToString() + "} " 
			+ "{targetTo : " + _targetTo.ToString() + "} " 
			+ "{attackEffect_1 : " + _attackEffect_1.ToString() + "} " 
			+ "{attackEffect_2 : " + _attackEffect_2.ToString() + "} " 
			+ "{attackEffect_3 : " + _attackEffect_3.ToString() + "} " 
			+ "{knockbackPower : " + _knockbackPower.ToString() + "} " 
			+ "{speed : " + _speed.ToString() + "} " 
			+ "{deceleration : " + _deceleration.ToString() + "} " 
			+ "{projectileLifetime : " + _projectileLifetime.ToString() + "} " 
			+ "{isHoming : " + _isHoming.ToString() + "} " 
			+ "{ignoreOtherThanTarget : " + _ignoreOtherThanTarget.ToString() + "} " 
			+ "{isPiercing : " + _isPiercing.ToString() + "} " 
			;
		}
	}
	#endregion

	#region G2U.G2U_BuildingAttacks_Basic

	/// <summary>
	/// Attack table with the same singleton and lookup scheme as G2U_Building but its own, shorter
	/// id list.
	/// </summary>
	public sealed class G2U_BuildingAttacks_Basic : IGoogle2uDB
	{
		public static G2U_BuildingAttacks_Basic Instance
		{
			get
			{
				return Nested.instance;
			}
		}

		private class Nested
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforeFieldInit
			static Nested()
			{
			}

			internal static readonly G2U_BuildingAttacks_Basic instance = new G2U_BuildingAttacks_Basic();
		}

		/// <summary>
		/// Only eight ids, so some building ids have no attack row; the positions here do not match
		/// positions in G2U_Building.Rows.
		/// </summary>
		public string[] rowNames = new string[] { 
			"BuildingID_001"
			,"BuildingID_002"
			,"BuildingID_003"
			,"BuildingID_004"
			,"BuildingID_005"
			,"BuildingID_006"
			,"BuildingID_007"
			,"BuildingID_010"
		 };

		/// <summary>
		/// BuildingID_010 has value 7 here, so it selects Rows[7] in this table, while the member
		/// with the same name in G2U_Building selects index 9; values must be resolved against the
		/// table whose enum they come from.
		/// </summary>
		public enum rowIds
		{
			BuildingID_001
			,BuildingID_002
			,BuildingID_003
			,BuildingID_004
			,BuildingID_005
			,BuildingID_006
			,BuildingID_007
			,BuildingID_010
		 };


		/// <summary>
		/// Same ownership rule as the building table: its order must stay in step with this class's
		/// rowIds.
		/// </summary>
		public List<G2U_BuildingAttacks_BasicRow> Rows = new List<G2U_BuildingAttacks_BasicRow>();

		/// <summary>
		/// Builds the eight rows in enum order during the first Instance access.
		/// </summary>
		private G2U_BuildingAttacks_Basic()
		{ 
			// Traced through the row constructor: criticalRate "0.00" becomes 0f,
			// critDamageMultiplier "2.00" becomes 2f, attackCooldown "2.00" becomes 2f, and
			// aoeRange "4" becomes 4f.
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_001"
			 ,"10"
			 ,"15"
			 ,"0.00"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"50"
			 ,"1"
			 ,"0"
			 ,"2.00"
			 ,"0"
			 ,"0"
			 ,"10"
			 ,"RangedParabolic"
			 ,"AOE_Circle(4)"
			 ,"4"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"10"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_002"
			 ,"12"
			 ,"17"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_003"
			 ,"8"
			 ,"14"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_004"
			 ,"12"
			 ,"17"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_005"
			 ,"8"
			 ,"14"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_006"
			 ,"12"
			 ,"17"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_007"
			 ,"8"
			 ,"14"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
			// Appended eighth, which gives it position 7 to match the enum value of
			// BuildingID_010.
			Rows.Add(new G2U_BuildingAttacks_BasicRow(
			 "BuildingID_010"
			 ,"12"
			 ,"17"
			 ,"0.10"
			 ,"2.00"
			 ,"1"
			 ,"0"
			 ,"125"
			 ,"1"
			 ,"0"
			 ,"0.80"
			 ,"0"
			 ,"0"
			 ,"12"
			 ,"RangedParabolic"
			 ,"Direct"
			 ,"0"
			 ,"HOSTILES"
			 ,""
			 ,""
			 ,""
			 ,"0"
			 ,"20"
			 ,"0"
			 ,"0"
			 ,"FALSE"
			 ,"FALSE"
			 ,"FALSE"
			 ));
		}
		
				
		/// <summary>
		/// A building name missing from this table's enum, such as "BuildingID_008", makes
		/// Enum.Parse throw ArgumentException, so the method logs and returns null.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow returnRow = null;
			try
			{
				// Parses against this class's rowIds, so text resolves to positions in this
				// table's Rows and never to G2U_Building's.
				returnRow = Rows[(int)System.Enum.Parse(typeof(G2U_BuildingAttacks_Basic.rowIds),in_RowString)];
			}
			catch(System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnRow;
		}
					
		/// <summary>
		/// Interface-typed lookup by this table's own enum; the value is cast directly to a list
		/// position.
		/// </summary>
		public IGoogle2uRow GetGenRow(G2U_BuildingAttacks_Basic.rowIds in_RowID) 
		{
			IGoogle2uRow returnRow = null;
			try
			{
				// For BuildingID_010 this reads Rows[7], the row added last in the constructor.
				returnRow = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException toBeCaught)
			{
				Debug.LogError(in_RowID + " not found: " + toBeCaught.Message); 
			}
			return returnRow;
		}
					
		/// <summary>
		/// Returns the concrete attack row type, using the same cast-to-index rule as the enum
		/// GetGenRow.
		/// </summary>
		public G2U_BuildingAttacks_BasicRow GetRow(G2U_BuildingAttacks_Basic.rowIds in_RowID) 
		{
			G2U_BuildingAttacks_BasicRow returnRow = null;
			try
			{
				returnRow = Rows[(int)in_RowID];
			}
			catch(System.Collections.Generic.KeyNotFoundException toBeCaught)
			{
				Debug.LogError(in_RowID + " not found: " + toBeCaught.Message); 
			}
			return returnRow;
		}
		/// <summary>
		/// Concrete-type string lookup with the same parsing and null-on-failure behaviour as the
		/// string GetGenRow.
		/// </summary>
		public G2U_BuildingAttacks_BasicRow GetRow(string in_RowString) 
		{
			G2U_BuildingAttacks_BasicRow returnRow = null;
			try
			{
				// Numeric text is accepted here too, so "7" returns the BuildingID_010 row and "8"
				// or above is caught as an ArgumentException.
				returnRow = Rows[(int)System.Enum.Parse(typeof(G2U_BuildingAttacks_Basic.rowIds),in_RowString)];
			}
			catch(System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration."); 
			}
			return returnRow;
		}
	}
	#endregion

}
