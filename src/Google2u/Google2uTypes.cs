/*
 * Keeps three fixed data tables in memory. Each table has a row class that turns its constructor's
 * string cells into public fields, and a sealed table class that builds all of its rows the first
 * time its single instance is read. Rows are found by position: a rowIds member, or its name
 * parsed with Enum.Parse, is cast to an int and used as the index into Rows, so the order of the
 * Rows.Add calls, rowNames and rowIds must agree. Row classes also return their data as strings by
 * column index or by column name, through IGoogle2uRow. Lookup failures that the code catches are
 * logged to Unity's console, and the lookup returns null instead of throwing.
 */
namespace Google2u
{
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

#region EliteBattleCardDistribution RowClass
/// <summary>
/// Holds one row of the elite battle distribution as 19 public int fields. The ID cell is passed to
/// the constructor but not kept, so a row is known only by its position in the table's Rows list.
/// </summary>
[Serializable]
public class G2U_EliteBattleCardDistributionRow : IGoogle2uRow {
	
	/// <summary>
	/// RowClass Constructor.  
	/// </summary>
	/// <param name="__id">(string) _id cell data</param>
	/// <param name="__tier">(string) _tier cell data</param>
	/// <param name="__minSoul">(string) _minSoul cell data</param>
	/// <param name="__maxSoul">(string) _maxSoul cell data</param>
	/// <param name="__squad_common">(string) _squad_common cell data</param>
	/// <param name="__squad_uncommon">(string) _squad_uncommon cell data</param>
	/// <param name="__squad_rare">(string) _squad_rare cell data</param>
	/// <param name="__squad_epic">(string) _squad_epic cell data</param>
	/// <param name="__spell_common">(string) _spell_common cell data</param>
	/// <param name="__spell_uncommon">(string) _spell_uncommon cell data</param>
	/// <param name="__spell_rare">(string) _spell_rare cell data</param>
	/// <param name="__spell_epic">(string) _spell_epic cell data</param>
	/// <param name="__utility_common">(string) _utility_common cell data</param>
	/// <param name="__utility_uncommon">(string) _utility_uncommon cell data</param>
	/// <param name="__utility_rare">(string) _utility_rare cell data</param>
	/// <param name="__utility_epic">(string) _utility_epic cell data</param>
	/// <param name="__upgraded_chance">(string) _upgraded_chance cell data</param>
	/// <param name="__relic_common">(string) _relic_common cell data</param>
	/// <param name="__relic_uncommon">(string) _relic_uncommon cell data</param>
	/// <param name="__relic_rare">(string) _relic_rare cell data</param>
	public G2U_EliteBattleCardDistributionRow( string __id, string __tier, string __minSoul, string __maxSoul, string __squad_common, string __squad_uncommon, string __squad_rare, string __squad_epic, string __spell_common, string __spell_uncommon, string __spell_rare, string __spell_epic, string __utility_common, string __utility_uncommon, string __utility_rare, string __utility_epic, string __upgraded_chance, string __relic_common, string __relic_uncommon, string __relic_rare ) {
		// One result variable serves every column. Each field is assigned only when its own
		// TryParse succeeds, so a failed cell leaves that field at its default of 0, not at the
		// previous column's value.
		int result;
		// Parsing uses NumberStyles.Any with the invariant culture, so the result doesn't depend
		// on the device's locale. For example "50" becomes 50, and a cell with spaces around the
		// digits still parses.
		if(Int32.TryParse(__tier, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._tier = result;
		} else {
			// A bad cell such as "" or "abc" is only logged. Construction goes on with the
			// remaining columns, so one bad cell never stops the rest of the row from being
			// filled.
			Debug.LogError("Failed To Convert _tier string: " + __tier + " to int");
		}
		if(Int32.TryParse(__minSoul, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._minSoul = result;
		} else {
			Debug.LogError("Failed To Convert _minSoul string: " + __minSoul + " to int");
		}
		if(Int32.TryParse(__maxSoul, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._maxSoul = result;
		} else {
			Debug.LogError("Failed To Convert _maxSoul string: " + __maxSoul + " to int");
		}
		if(Int32.TryParse(__squad_common, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._squad_common = result;
		} else {
			Debug.LogError("Failed To Convert _squad_common string: " + __squad_common + " to int");
		}
		if(Int32.TryParse(__squad_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._squad_uncommon = result;
		} else {
			Debug.LogError("Failed To Convert _squad_uncommon string: " + __squad_uncommon + " to int");
		}
		if(Int32.TryParse(__squad_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._squad_rare = result;
		} else {
			Debug.LogError("Failed To Convert _squad_rare string: " + __squad_rare + " to int");
		}
		if(Int32.TryParse(__squad_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._squad_epic = result;
		} else {
			Debug.LogError("Failed To Convert _squad_epic string: " + __squad_epic + " to int");
		}
		if(Int32.TryParse(__spell_common, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._spell_common = result;
		} else {
			Debug.LogError("Failed To Convert _spell_common string: " + __spell_common + " to int");
		}
		if(Int32.TryParse(__spell_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._spell_uncommon = result;
		} else {
			Debug.LogError("Failed To Convert _spell_uncommon string: " + __spell_uncommon + " to int");
		}
		if(Int32.TryParse(__spell_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._spell_rare = result;
		} else {
			Debug.LogError("Failed To Convert _spell_rare string: " + __spell_rare + " to int");
		}
		if(Int32.TryParse(__spell_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._spell_epic = result;
		} else {
			Debug.LogError("Failed To Convert _spell_epic string: " + __spell_epic + " to int");
		}
		if(Int32.TryParse(__utility_common, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._utility_common = result;
		} else {
			Debug.LogError("Failed To Convert _utility_common string: " + __utility_common + " to int");
		}
		if(Int32.TryParse(__utility_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._utility_uncommon = result;
		} else {
			Debug.LogError("Failed To Convert _utility_uncommon string: " + __utility_uncommon + " to int");
		}
		if(Int32.TryParse(__utility_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._utility_rare = result;
		} else {
			Debug.LogError("Failed To Convert _utility_rare string: " + __utility_rare + " to int");
		}
		if(Int32.TryParse(__utility_epic, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._utility_epic = result;
		} else {
			Debug.LogError("Failed To Convert _utility_epic string: " + __utility_epic + " to int");
		}
		if(Int32.TryParse(__upgraded_chance, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._upgraded_chance = result;
		} else {
			Debug.LogError("Failed To Convert _upgraded_chance string: " + __upgraded_chance + " to int");
		}
		if(Int32.TryParse(__relic_common, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._relic_common = result;
		} else {
			Debug.LogError("Failed To Convert _relic_common string: " + __relic_common + " to int");
		}
		if(Int32.TryParse(__relic_uncommon, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._relic_uncommon = result;
		} else {
			Debug.LogError("Failed To Convert _relic_uncommon string: " + __relic_uncommon + " to int");
		}
		if(Int32.TryParse(__relic_rare, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) {
			this._relic_rare = result;
		} else {
			Debug.LogError("Failed To Convert _relic_rare string: " + __relic_rare + " to int");
		}
	} //End of Constructor: 

	/// <summary>
	/// The count of 19 leaves out the unstored ID cell and matches indices 0 to 18 of
	/// GetStringDataByIndex.
	/// </summary>
	public int Length  => 19;
	public string this[int i] => GetStringDataByIndex(i);
	/// <summary>
	/// Indices follow the constructor's order without the ID: 0 is tier, 3 to 6 are the squad
	/// columns, 15 is upgraded_chance and 18 is relic_rare. Any other index, including a negative
	/// one, gives an empty string. Example: for elite_002, index 1 returns "100".
	/// </summary>
	public string GetStringDataByIndex(int index) => index switch {		
		0 => this._tier.ToString(),
		1 => this._minSoul.ToString(),
		2 => this._maxSoul.ToString(),
		3 => this._squad_common.ToString(),
		4 => this._squad_uncommon.ToString(),
		5 => this._squad_rare.ToString(),
		6 => this._squad_epic.ToString(),
		7 => this._spell_common.ToString(),
		8 => this._spell_uncommon.ToString(),
		9 => this._spell_rare.ToString(),
		10 => this._spell_epic.ToString(),
		11 => this._utility_common.ToString(),
		12 => this._utility_uncommon.ToString(),
		13 => this._utility_rare.ToString(),
		14 => this._utility_epic.ToString(),
		15 => this._upgraded_chance.ToString(),
		16 => this._relic_common.ToString(),
		17 => this._relic_uncommon.ToString(),
		18 => this._relic_rare.ToString(),
		_ => string.Empty,
	};

	/// <summary>
	/// Column names must match exactly, are case-sensitive and have no leading underscore. "id" or
	/// "Tier" falls through to an empty string, so an empty result means the name did not match a
	/// column.
	/// </summary>
	public string GetStringData(string colID) => colID switch {		
		"tier" => this._tier.ToString(),
		"minSoul" => this._minSoul.ToString(),
		"maxSoul" => this._maxSoul.ToString(),
		"squad_common" => this._squad_common.ToString(),
		"squad_uncommon" => this._squad_uncommon.ToString(),
		"squad_rare" => this._squad_rare.ToString(),
		"squad_epic" => this._squad_epic.ToString(),
		"spell_common" => this._spell_common.ToString(),
		"spell_uncommon" => this._spell_uncommon.ToString(),
		"spell_rare" => this._spell_rare.ToString(),
		"spell_epic" => this._spell_epic.ToString(),
		"utility_common" => this._utility_common.ToString(),
		"utility_uncommon" => this._utility_uncommon.ToString(),
		"utility_rare" => this._utility_rare.ToString(),
		"utility_epic" => this._utility_epic.ToString(),
		"upgraded_chance" => this._upgraded_chance.ToString(),
		"relic_common" => this._relic_common.ToString(),
		"relic_uncommon" => this._relic_uncommon.ToString(),
		"relic_rare" => this._relic_rare.ToString(),
		_ => string.Empty,
	};

	/// <summary>
	/// Builds one "{name : value} " group per column in field order, with a trailing space after
	/// the last group, for example "{tier : 1} {minSoul : 50} ..." for elite_001.
	/// </summary>
	public override string ToString () => string.Empty 
		+ "{tier : " + this._tier.ToString() + "} "
		+ "{minSoul : " + this._minSoul.ToString() + "} "
		+ "{maxSoul : " + this._maxSoul.ToString() + "} "
		+ "{squad_common : " + this._squad_common.ToString() + "} "
		+ "{squad_uncommon : " + this._squad_uncommon.ToString() + "} "
		+ "{squad_rare : " + this._squad_rare.ToString() + "} "
		+ "{squad_epic : " + this._squad_epic.ToString() + "} "
		+ "{spell_common : " + this._spell_common.ToString() + "} "
		+ "{spell_uncommon : " + this._spell_uncommon.ToString() + "} "
		+ "{spell_rare : " + this._spell_rare.ToString() + "} "
		+ "{spell_epic : " + this._spell_epic.ToString() + "} "
		+ "{utility_common : " + this._utility_common.ToString() + "} "
		+ "{utility_uncommon : " + this._utility_uncommon.ToString() + "} "
		+ "{utility_rare : " + this._utility_rare.ToString() + "} "
		+ "{utility_epic : " + this._utility_epic.ToString() + "} "
		+ "{upgraded_chance : " + this._upgraded_chance.ToString() + "} "
		+ "{relic_common : " + this._relic_common.ToString() + "} "
		+ "{relic_uncommon : " + this._relic_uncommon.ToString() + "} "
		+ "{relic_rare : " + this._relic_rare.ToString() + "} "
		;

	// Row Data
	public int _tier; 
	/// <summary>
	/// Together with _maxSoul, this holds the row's soul bounds exactly as read from the cells:
	/// 50–80, 100–130 and 150–180 for the three rows. The code does not check one bound against the
	/// other.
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
	/// <summary>
	/// Stored as the raw integer from its cell: 20, 35 and 50 for the three rows.
	/// </summary>
	public int _upgraded_chance; 
	public int _relic_common; 
	public int _relic_uncommon; 
	public int _relic_rare; 
	
}
	
#endregion // RowClass

#region EliteBattleCardDistribution DBClass
/// <summary>
/// The constructor is private, so the only instance is the one the nested holder creates. Callers
/// reach it through Instance.
/// </summary>
public sealed class G2U_EliteBattleCardDistribution : IGoogle2uDB {
	/// <summary>
	/// Reading Instance touches the nested class. Its type initializer builds the table on the
	/// first access, and every later read returns that same object.
	/// </summary>
	public static G2U_EliteBattleCardDistribution Instance => NestedG2U_EliteBattleCardDistribution.instance;

	/// <summary>
	/// Field initializers for rowNames and Rows run before this body, so Rows already exists when
	/// rows are added. Rows go in rowIds order, and elite_001 lands at index 0; the enum-to-int
	/// lookups depend on this.
	/// </summary>
	private G2U_EliteBattleCardDistribution() { 
		// Every cell is passed as a string and converted by the row constructor. The first cell,
		// "elite_001", is taken in there but not stored.
		Rows.Add( new G2U_EliteBattleCardDistributionRow("elite_001", "1", "50", "80", "0", "10", "20", "10", "0", "10", "10", "10", "0", "10", "10", "10", "20", "3", "1", "0")); 
		Rows.Add( new G2U_EliteBattleCardDistributionRow("elite_002", "2", "100", "130", "0", "0", "20", "20", "0", "0", "20", "10", "0", "0", "20", "10", "35", "1", "2", "1")); 
		Rows.Add( new G2U_EliteBattleCardDistributionRow("elite_003", "3", "150", "180", "0", "0", "10", "30", "0", "0", "10", "20", "0", "0", "10", "20", "50", "0", "1", "3")); 
	} //End of Constructor: G2U_EliteBattleCardDistribution
	
	/// <summary>
	/// Mirrors rowIds in the same order and gives the ID text for each Rows index; for example,
	/// rowNames[2] is "elite_003".
	/// </summary>
	public string[] rowNames = 				 
			new string[] { 	
			"elite_001","elite_002","elite_003"
			};

	/// <summary>
	/// Each member's underlying value (0, 1, 2) is used directly as the index into Rows. Inserting,
	/// removing or reordering a member without making the same change to the Rows.Add calls would
	/// make lookups return a different row.
	/// </summary>
	public enum rowIds {
		elite_001,
		elite_002,
		elite_003
	}

	/// <summary>
	/// The list is public and can be changed. Adding or removing entries after construction shifts
	/// the positions that rowIds members and parsed names point to.
	/// </summary>
	public List<G2U_EliteBattleCardDistributionRow> Rows = new List<G2U_EliteBattleCardDistributionRow>();

	/// <summary>
	/// Returns the row as the general IGoogle2uRow interface, for callers that work across several
	/// tables.
	/// </summary>
	public IGoogle2uRow GetGenRow( string in_RowString ) {
		IGoogle2uRow row = null;
		try {
			// Enum.Parse matches member names case-sensitively and also accepts numeric text, so
			// "elite_002" and "1" both give Rows[1]. An unknown name, a null argument, or a number
			// past the last row such as "5" raises ArgumentException or one of its subclasses.
			// That exception is logged, and row stays null.
			row = Rows[(int) Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

    /// <summary>
    /// This overload casts the member straight to its index without parsing; for example,
    /// rowIds.elite_003 reads Rows[2].
    /// </summary>
    public IGoogle2uRow GetGenRow( rowIds in_RowID ) {
        IGoogle2uRow row = null;
        try {
            row = this.Rows[(int)in_RowID];
        }
        catch (System.Collections.Generic.KeyNotFoundException e) {
            Debug.LogError( in_RowID + " not found: " + e.Message );
        }
        return row;
    }
	 
	/// <summary>
	/// Returns the concrete row type, so callers can read typed fields such as _tier without
	/// casting.
	/// </summary>
	public G2U_EliteBattleCardDistributionRow GetRow( rowIds in_RowID ) {
		G2U_EliteBattleCardDistributionRow row = null;
		try {
			row = this.Rows[(int)in_RowID];
		}
        catch (System.Collections.Generic.KeyNotFoundException e) {
			Debug.LogError( in_RowID + " not found: " + e.Message );
		}
		return row;
	}

	/// <summary>
	/// Parses the same way as the general string overload: "elite_001" gives Rows[0], while
	/// "Elite_001" is logged as not a member and returns null.
	/// </summary>
	public G2U_EliteBattleCardDistributionRow GetRow( string in_RowString ) {
		G2U_EliteBattleCardDistributionRow row = null;
		try {
			row = this.Rows[(int)Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

	/// <summary>
	/// Holder for lazy creation: its static field is set up only when Instance first reads it.
	/// </summary>
	private class NestedG2U_EliteBattleCardDistribution {
		/// <summary>
		/// This static constructor is empty, but declaring it stops the runtime from setting up the
		/// field before its first use.
		/// </summary>
		static NestedG2U_EliteBattleCardDistribution() {}
		/// <summary>
		/// The runtime runs this initializer once per app domain, so every read of Instance returns
		/// the same table.
		/// </summary>
		internal static readonly G2U_EliteBattleCardDistribution instance = new G2U_EliteBattleCardDistribution();
	} 
} // End of G2U_EliteBattleCardDistribution DBClass
#endregion // G2U_EliteBattleCardDistribution DBClass

#region EnemyArmy RowClass
/// <summary>
/// Row of the enemy army table: a trimmed display name and an ordered list of squad IDs. As with
/// the other rows, the ID cell is not stored.
/// </summary>
[Serializable]
public class G2U_EnemyArmyRow : IGoogle2uRow {
	
	/// <summary>
	/// RowClass Constructor.  
	/// </summary>
	/// <param name="__ID">(string) _ID cell data</param>
	/// <param name="__name">(string) _name cell data</param>
	/// <param name="__squadList">(string) _squadList cell data</param>
	public G2U_EnemyArmyRow( string __ID, string __name, string __squadList ) {
		// The list is created before parsing, so a squad cell that is empty or holds only
		// separators still leaves an empty list rather than null.
		this._squadList = new List<string>();
		// Trim is called on the cell directly, so a null name raises NullReferenceException here.
		// The same holds for the squad cell on the next line.
		this._name = __name.Trim();
		// Splits on "|" and drops empty pieces, so "A||B|" gives two entries. A piece that holds
		// only spaces is not empty at this point, so it becomes "" after trimming.
		string[] w_squadList = __squadList.Split( "|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries );
		for ( int i=0; i < w_squadList.Length; i++ ) {
			// Entries keep the order they have in the cell, and duplicates stay as separate
			// entries.
			this._squadList.Add( w_squadList[i].Trim() );
		}
	} //End of Constructor: 

	/// <summary>
	/// Two columns, name and squadList, because the ID is not stored.
	/// </summary>
	public int Length  => 2;
	public string this[int i] => GetStringDataByIndex(i);
	/// <summary>
	/// Index 0 is the name and index 1 is the squad list; any other index gives an empty string.
	/// </summary>
	public string GetStringDataByIndex(int index) => index switch {		
		0 => string.Empty + this._name.ToString(),
		1 => string.Empty + this._squadList.ToString(),
		_ => string.Empty,
	};

	public string GetStringData(string colID) => colID switch {		
		"name" => string.Empty + this._name.ToString(),
		"squadList" => string.Empty + this._squadList.ToString(),
		_ => string.Empty,
	};

	public override string ToString () => string.Empty 
		+ "{name : " + this._name.ToString() + "} "
		+ "{squadList : " + this._squadList.ToString() + "} "
		;

	// Row Data
	public string _name; 
	/// <summary>
	/// Squad IDs in the order they appear in the cell; for example, the first army has four
	/// entries, from SquadID_LA_T1_001_1_0 to SquadID_LA_T1_004_1_0. The row does not look these
	/// IDs up in any other table.
	/// </summary>
	public List<string> _squadList; 
	
}
	
#endregion // RowClass

#region EnemyArmy DBClass
/// <summary>
/// Enemy army table, built the same way as the elite table: 20 rows whose positions match rowIds
/// and rowNames.
/// </summary>
public sealed class G2U_EnemyArmy : IGoogle2uDB {
	public static G2U_EnemyArmy Instance => NestedG2U_EnemyArmy.instance;

	/// <summary>
	/// Rows are added in rowIds order, so ArmyID_plains_T1_001 lands at index 0 and
	/// ArmyID_desert_T2_004 at index 19.
	/// </summary>
	private G2U_EnemyArmy() { 
		// The third argument holds four squad IDs joined by "|". The row constructor splits them
		// into _squadList.
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T1_001", "Grassland Militia", "SquadID_LA_T1_001_1_0|SquadID_LA_T1_002_1_0|SquadID_LA_T1_003_1_0|SquadID_LA_T1_004_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T1_002", "Ram Wranglers", "SquadID_LA_T1_005_1_0|SquadID_LA_T1_002_1_0|SquadID_LA_T1_003_1_0|SquadID_LA_T1_004_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T1_001", "Snowfall Reserves", "SquadID_LA_T1_011_1_0|SquadID_LA_T1_012_1_0|SquadID_LA_T1_013_1_0|SquadID_LA_T1_014_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T1_002", "Bear Squad", "SquadID_LA_T1_015_1_0|SquadID_LA_T1_012_1_0|SquadID_LA_T1_013_1_0|SquadID_LA_T1_014_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T1_001", "Desert Militia", "SquadID_LA_T1_021_1_0|SquadID_LA_T1_022_1_0|SquadID_LA_T1_023_1_0|SquadID_LA_T1_024_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T1_002", "Bettle Squad", "SquadID_LA_T1_025_1_0|SquadID_LA_T1_022_1_0|SquadID_LA_T1_023_1_0|SquadID_LA_T1_024_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_temple_T1_001", "Shinebright Zealots", "SquadID_LA_T1_032_1_0|SquadID_LA_T1_012_1_0|SquadID_LA_T1_033_1_0|SquadID_LA_T1_034_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_temple_T1_002", "Order of the Holy Rams", "SquadID_LA_T1_035_1_0|SquadID_LA_T1_012_1_0|SquadID_LA_T1_033_1_0|SquadID_LA_T1_034_1_0")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T2_001", "Grey Market Dwellers", "SquadID_LA_T1_001_1_2|SquadID_LA_T1_002_1_1|SquadID_LA_T1_003_1_1|SquadID_LA_T1_004_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T2_002", "Angry Mob", "SquadID_LA_T1_001_1_1|SquadID_LA_T1_002_1_2|SquadID_LA_T1_003_1_2|SquadID_LA_T1_004_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T2_003", "Rude Villagers", "SquadID_LA_T1_005_1_1|SquadID_LA_T1_002_1_2|SquadID_LA_T1_003_1_2|SquadID_LA_T1_004_1_2")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_plains_T2_004", "Big Game Hunters", "SquadID_LA_T1_005_1_2|SquadID_LA_T1_002_1_1|SquadID_LA_T1_003_1_1|SquadID_LA_T1_004_1_2")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T2_001", "Brutal Frost", "SquadID_LA_T1_011_1_1|SquadID_LA_T1_012_1_2|SquadID_LA_T1_013_1_2|SquadID_LA_T1_014_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T2_002", "Mountain People", "SquadID_LA_T1_011_1_2|SquadID_LA_T1_012_1_1|SquadID_LA_T1_013_1_1|SquadID_LA_T1_014_1_2")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T2_003", "Cold Angry Villagers", "SquadID_LA_T1_015_1_1|SquadID_LA_T1_012_1_1|SquadID_LA_T1_013_1_1|SquadID_LA_T1_014_1_2")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_snow_T2_004", "Brutal Bear Squad", "SquadID_LA_T1_015_1_2|SquadID_LA_T1_012_1_2|SquadID_LA_T1_013_1_2|SquadID_LA_T1_014_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T2_001", "Strong Sand People", "SquadID_LA_T1_021_1_1|SquadID_LA_T1_022_1_2|SquadID_LA_T1_023_1_2|SquadID_LA_T1_024_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T2_002", "Shady Market Denizen", "SquadID_LA_T1_021_1_2|SquadID_LA_T1_022_1_1|SquadID_LA_T1_023_1_1|SquadID_LA_T1_024_1_2")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T2_003", "Sand Bodyguards", "SquadID_LA_T1_021_1_1|SquadID_LA_T1_022_1_1|SquadID_LA_T1_023_1_1|SquadID_LA_T1_024_1_1")); 
		Rows.Add( new G2U_EnemyArmyRow("ArmyID_desert_T2_004", "Warriors of Al'Noobi", "SquadID_LA_T1_021_1_2|SquadID_LA_T1_022_1_2|SquadID_LA_T1_023_1_2|SquadID_LA_T1_024_1_2")); 
	} //End of Constructor: G2U_EnemyArmy
	
	/// <summary>
	/// Same order as rowIds and Rows. The list runs over two lines but is one array of 20 names.
	/// </summary>
	public string[] rowNames = 				 
			new string[] { 	
			"ArmyID_plains_T1_001","ArmyID_plains_T1_002","ArmyID_snow_T1_001","ArmyID_snow_T1_002","ArmyID_desert_T1_001","ArmyID_desert_T1_002","ArmyID_temple_T1_001","ArmyID_temple_T1_002","ArmyID_plains_T2_001","ArmyID_plains_T2_002","ArmyID_plains_T2_003",
			"ArmyID_plains_T2_004","ArmyID_snow_T2_001","ArmyID_snow_T2_002","ArmyID_snow_T2_003","ArmyID_snow_T2_004","ArmyID_desert_T2_001","ArmyID_desert_T2_002","ArmyID_desert_T2_003","ArmyID_desert_T2_004"
			};

	/// <summary>
	/// Member values 0 to 19 also serve as Rows indices; for example, ArmyID_plains_T2_001 is 8.
	/// </summary>
	public enum rowIds {
		ArmyID_plains_T1_001,
		ArmyID_plains_T1_002,
		ArmyID_snow_T1_001,
		ArmyID_snow_T1_002,
		ArmyID_desert_T1_001,
		ArmyID_desert_T1_002,
		ArmyID_temple_T1_001,
		ArmyID_temple_T1_002,
		ArmyID_plains_T2_001,
		ArmyID_plains_T2_002,
		ArmyID_plains_T2_003,
		ArmyID_plains_T2_004,
		ArmyID_snow_T2_001,
		ArmyID_snow_T2_002,
		ArmyID_snow_T2_003,
		ArmyID_snow_T2_004,
		ArmyID_desert_T2_001,
		ArmyID_desert_T2_002,
		ArmyID_desert_T2_003,
		ArmyID_desert_T2_004
	}

	public List<G2U_EnemyArmyRow> Rows = new List<G2U_EnemyArmyRow>();

	/// <summary>
	/// Example: "ArmyID_snow_T1_002" parses to 3 and returns the "Bear Squad" row. An ID not in
	/// rowIds is logged, and null is returned.
	/// </summary>
	public IGoogle2uRow GetGenRow( string in_RowString ) {
		IGoogle2uRow row = null;
		try {
			row = Rows[(int) Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

    public IGoogle2uRow GetGenRow( rowIds in_RowID ) {
        IGoogle2uRow row = null;
        try {
            row = this.Rows[(int)in_RowID];
        }
        catch (System.Collections.Generic.KeyNotFoundException e) {
            Debug.LogError( in_RowID + " not found: " + e.Message );
        }
        return row;
    }
	 
	/// <summary>
	/// Example: rowIds.ArmyID_desert_T1_001 reads Rows[4], the "Desert Militia" row.
	/// </summary>
	public G2U_EnemyArmyRow GetRow( rowIds in_RowID ) {
		G2U_EnemyArmyRow row = null;
		try {
			row = this.Rows[(int)in_RowID];
		}
        catch (System.Collections.Generic.KeyNotFoundException e) {
			Debug.LogError( in_RowID + " not found: " + e.Message );
		}
		return row;
	}

	/// <summary>
	/// Typed version of the string lookup; for example, "ArmyID_temple_T1_002" parses to 7, the
	/// "Order of the Holy Rams" row.
	/// </summary>
	public G2U_EnemyArmyRow GetRow( string in_RowString ) {
		G2U_EnemyArmyRow row = null;
		try {
			row = this.Rows[(int)Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

	/// <summary>
	/// Lazy holder, as for the elite table: the 20 rows are built when Instance is first read.
	/// </summary>
	private class NestedG2U_EnemyArmy {
		static NestedG2U_EnemyArmy() {}
		internal static readonly G2U_EnemyArmy instance = new G2U_EnemyArmy();
	} 
} // End of G2U_EnemyArmy DBClass
#endregion // G2U_EnemyArmy DBClass

#region Factions RowClass
/// <summary>
/// Faction row that keeps only the trimmed faction name. The short ID cell, "AD" or "LA", is
/// dropped.
/// </summary>
[Serializable]
public class G2U_FactionsRow : IGoogle2uRow {
	
	/// <summary>
	/// RowClass Constructor.  
	/// </summary>
	/// <param name="__faction_id">(string) _faction_id cell data</param>
	/// <param name="__faction_name">(string) _faction_name cell data</param>
	public G2U_FactionsRow( string __faction_id, string __faction_name ) {
		// Trim throws on a null name cell, so this cell must always be supplied.
		this._faction_name = __faction_name.Trim();
	} //End of Constructor: 

	/// <summary>
	/// Only one column, so 0 is the only index that returns data.
	/// </summary>
	public int Length  => 1;
	public string this[int i] => GetStringDataByIndex(i);
	public string GetStringDataByIndex(int index) => index switch {		
		0 => string.Empty + this._faction_name.ToString(),
		_ => string.Empty,
	};

	/// <summary>
	/// Only "faction_name" matches; any other name gives an empty string.
	/// </summary>
	public string GetStringData(string colID) => colID switch {		
		"faction_name" => string.Empty + this._faction_name.ToString(),
		_ => string.Empty,
	};

	public override string ToString () => string.Empty 
		+ "{faction_name : " + this._faction_name.ToString() + "} "
		;

	// Row Data
	public string _faction_name; 
	
}
	
#endregion // RowClass

#region Factions DBClass
/// <summary>
/// Two-row faction table, built lazily through the nested holder like the other tables.
/// </summary>
public sealed class G2U_Factions : IGoogle2uDB {
	public static G2U_Factions Instance => NestedG2U_Factions.instance;

	/// <summary>
	/// "AD" goes to index 0 and "LA" to index 1, matching rowIds.
	/// </summary>
	private G2U_Factions() { 
		Rows.Add( new G2U_FactionsRow("AD", "Army of Darkness")); 
		Rows.Add( new G2U_FactionsRow("LA", "Living Alliance")); 
	} //End of Constructor: G2U_Factions
	
	public string[] rowNames = 				 
			new string[] { 	
			"AD","LA"
			};

	public enum rowIds {
		AD,
		LA
	}

	public List<G2U_FactionsRow> Rows = new List<G2U_FactionsRow>();

	/// <summary>
	/// Example: "LA" parses to 1 and returns the "Living Alliance" row. "la" fails the
	/// case-sensitive parse, is logged, and yields null.
	/// </summary>
	public IGoogle2uRow GetGenRow( string in_RowString ) {
		IGoogle2uRow row = null;
		try {
			row = Rows[(int) Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

    public IGoogle2uRow GetGenRow( rowIds in_RowID ) {
        IGoogle2uRow row = null;
        try {
            row = this.Rows[(int)in_RowID];
        }
        catch (System.Collections.Generic.KeyNotFoundException e) {
            Debug.LogError( in_RowID + " not found: " + e.Message );
        }
        return row;
    }
	 
	public G2U_FactionsRow GetRow( rowIds in_RowID ) {
		G2U_FactionsRow row = null;
		try {
			row = this.Rows[(int)in_RowID];
		}
        catch (System.Collections.Generic.KeyNotFoundException e) {
			Debug.LogError( in_RowID + " not found: " + e.Message );
		}
		return row;
	}

	/// <summary>
	/// Same parsing as the general overload, but returns G2U_FactionsRow so _faction_name can be
	/// read directly.
	/// </summary>
	public G2U_FactionsRow GetRow( string in_RowString ) {
		G2U_FactionsRow row = null;
		try {
			row = this.Rows[(int)Enum.Parse(typeof(rowIds), in_RowString )];
		}
		catch (System.ArgumentException) {
			Debug.LogError( in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

	/// <summary>
	/// Same lazy holder as the other tables: both faction rows are built on the first read of
	/// Instance.
	/// </summary>
	private class NestedG2U_Factions {
		static NestedG2U_Factions() {}
		internal static readonly G2U_Factions instance = new G2U_Factions();
	} 
} // End of G2U_Factions DBClass
#endregion // G2U_Factions DBClass
}
