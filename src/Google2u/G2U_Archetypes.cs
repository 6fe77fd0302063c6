/*
 * Holds a fixed table of twenty-two archetype rows, each pairing an ID_nnn key with a display
 * name, and exposes it through one lazily built instance. The constructor adds rows in the same
 * order as the rowIds enumeration and the rowNames array, so an enumeration value's ordinal is
 * also its list index. Callers read Instance and look rows up by enumeration value or by that
 * value's name as a string, getting either the concrete row type or the generic row interface.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

using Google2u;

namespace Google2u
{
	public sealed class G2U_Archetypes : IGoogle2uDB
	{
		/// <summary>
		/// Row keys as strings, in the same order and count as rowIds and the rows added to Rows.
		/// </summary>
		public string[] rowNames = new string[]{
			"ID_001",
			"ID_002",
			"ID_003",
			"ID_004",
			"ID_005",
			"ID_006",
			"ID_007",
			"ID_008",
			"ID_009",
			"ID_010",
			"ID_011",
			"ID_012",
			"ID_013",
			"ID_014",
			"ID_015",
			"ID_016",
			"ID_017",
			"ID_018",
			"ID_019",
			"ID_020",
			"ID_021",
			"ID_022"
		};
		/// <summary>
		/// Each member's ordinal is the index of its row in Rows, e.g. ID_001 is 0 and ID_022 is
		/// 21, so reordering or inserting members without matching the constructor's Add calls
		/// makes lookups return the wrong row.
		/// </summary>
		public enum rowIds
		{
			ID_001,
			ID_002,
			ID_003,
			ID_004,
			ID_005,
			ID_006,
			ID_007,
			ID_008,
			ID_009,
			ID_010,
			ID_011,
			ID_012,
			ID_013,
			ID_014,
			ID_015,
			ID_016,
			ID_017,
			ID_018,
			ID_019,
			ID_020,
			ID_021,
			ID_022
		};
		
		
		public List<G2U_ArchetypesRow> Rows = new List<G2U_ArchetypesRow>();
		
		/// <summary>
		/// Private, so the only instance is the one created by the nested holder class.
		/// </summary>
		private G2U_Archetypes()
		{
			//                              ID	      name
			Rows.Add(new G2U_ArchetypesRow ("ID_001","Militia"));
			Rows.Add(new G2U_ArchetypesRow ("ID_002","Swordsman"));
			Rows.Add(new G2U_ArchetypesRow ("ID_003","Archer"));
			Rows.Add(new G2U_ArchetypesRow ("ID_004","Pikeman"));
			Rows.Add(new G2U_ArchetypesRow ("ID_005","Horde"));
			Rows.Add(new G2U_ArchetypesRow ("ID_006","Defender"));
			Rows.Add(new G2U_ArchetypesRow ("ID_007","Priest"));
			Rows.Add(new G2U_ArchetypesRow ("ID_008","Mage"));
			Rows.Add(new G2U_ArchetypesRow ("ID_009","Crossbowman"));
			Rows.Add(new G2U_ArchetypesRow ("ID_010","Rogue"));
			Rows.Add(new G2U_ArchetypesRow ("ID_011","Demolition"));
			Rows.Add(new G2U_ArchetypesRow ("ID_012","Knight Cavalry"));
			Rows.Add(new G2U_ArchetypesRow ("ID_013","Ranger"));
			Rows.Add(new G2U_ArchetypesRow ("ID_014","Mage Horde"));
			Rows.Add(new G2U_ArchetypesRow ("ID_015","Wizard"));
			Rows.Add(new G2U_ArchetypesRow ("ID_016","Musketeer"));
			Rows.Add(new G2U_ArchetypesRow ("ID_017","Warrior"));
			Rows.Add(new G2U_ArchetypesRow ("ID_018","Initiator"));
			Rows.Add(new G2U_ArchetypesRow ("ID_019","Sniper"));
			Rows.Add(new G2U_ArchetypesRow ("ID_020","Raider"));
			Rows.Add(new G2U_ArchetypesRow ("ID_021","Berserker"));
			Rows.Add(new G2U_ArchetypesRow ("ID_022","Assassin"));
		}
		
		public static G2U_Archetypes Instance
		{
			get 
			{
				return NestedG2U_Archetypes.instance;
			}
		}

		// Accessing Functions================================
		public IGoogle2uRow GetGenRow( string in_RowString ){

			IGoogle2uRow row = null;
			
			try {
				// Enum.Parse turns the name into its ordinal, e.g. "ID_003" gives 2 and Rows[2] is
				// the Archer row; a name not in rowIds, or a null string, raises an
				// ArgumentException that is logged and leaves row null.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException ex) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			return row;
		}
		
		// Accessing Functions================================
		public IGoogle2uRow GetGenRow( rowIds in_RowID ){
			
			IGoogle2uRow row = null;
			
			try{
				row = Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException e) {
				Debug.LogError(in_RowID+" not found: " + e.Message);
			}
			
			return row;
		}
		
		public G2U_ArchetypesRow GetRow( rowIds in_RowID ){
			
			G2U_ArchetypesRow row = null;
			
			try{
				// The enumeration value is cast straight to a list position, relying on rowIds and
				// Rows sharing one order.
				row = Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException e) {
				Debug.LogError(in_RowID+" not found: " + e.Message);
			}
			
			return row;
		}

		public G2U_ArchetypesRow GetRow( string in_RowString ){
			
			G2U_ArchetypesRow row = null;
			
			try {
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException ex) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			
			return row;
		}
		
		
		class NestedG2U_Archetypes
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedG2U_Archetypes(){}
			
			/// <summary>
			/// Built the first time Instance is read, since the nested class is initialized only on
			/// first access to its static members.
			/// </summary>
			internal static readonly G2U_Archetypes instance = new G2U_Archetypes();
		}
	}
}
