/*
 * Builds one in-memory lookup table of 215 squad rows and hands it out through a lazily created
 * single instance. Three structures share one ordering: the rowNames array, the rowIds enum
 * (values 0 to 214) and the Rows list filled by the private constructor. Lookups turn an enum
 * value, or a string parsed into one, straight into a list index, so all three must stay in the
 * same order. The constructor must finish before any lookup, which the nested holder class ensures
 * by building the object on first use of Instance. Failed string lookups are logged to the Unity
 * console and return null.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Google2u
{
	/// <summary>
	/// Only the nested holder class can call the private constructor, so every caller shares the
	/// one object from Instance. Both GetGenRow overloads return rows as IGoogle2uRow, while both
	/// GetRow overloads return the concrete G2U_SquadRow. A row's identity here is its position in
	/// Rows. That position is fixed by the order of the constructor's Add calls and mirrored by the
	/// enum values and the rowNames order.
	/// </summary>
	public sealed class G2U_Squad : IGoogle2uDB
	{
		/// <summary>
		/// Entry i of this array has the same text as the rowIds member whose value is i. For
		/// example, entry 0 is the name of enum value 0 and entry 144 is the first LA name. The
		/// shown lookups never read this array; they go through the enum. Even so, adding, removing
		/// or reordering a squad means editing this array, the enum and the constructor together,
		/// in the same order.
		/// </summary>
		public string[] rowNames = new string[]
		{
				"SquadID_AD_T1_001_1_0",
				"SquadID_AD_T1_001_2_1",
				"SquadID_AD_T1_001_2_2",
				"SquadID_AD_T1_001_2_3",
				"SquadID_AD_T1_001_2_4",
				"SquadID_AD_T1_001_2_5",
				"SquadID_AD_T1_002_1_0",
				"SquadID_AD_T1_002_2_1",
				"SquadID_AD_T1_002_2_2",
				"SquadID_AD_T1_002_2_3",
				"SquadID_AD_T1_002_2_4",
				"SquadID_AD_T1_002_2_5",
				"SquadID_AD_T1_003_1_0",
				"SquadID_AD_T1_003_2_1",
				"SquadID_AD_T1_003_2_2",
				"SquadID_AD_T1_003_2_3",
				"SquadID_AD_T1_003_2_4",
				"SquadID_AD_T1_003_2_5",
				"SquadID_AD_T1_004_1_0",
				"SquadID_AD_T1_004_2_1",
				"SquadID_AD_T1_004_2_2",
				"SquadID_AD_T1_004_2_3",
				"SquadID_AD_T1_004_2_4",
				"SquadID_AD_T1_004_2_5",
				"SquadID_AD_T1_005_1_0",
				"SquadID_AD_T1_005_2_1",
				"SquadID_AD_T1_005_2_2",
				"SquadID_AD_T1_005_2_3",
				"SquadID_AD_T1_005_2_4",
				"SquadID_AD_T1_005_2_5",
				"SquadID_AD_T1_006_1_0",
				"SquadID_AD_T1_006_2_1",
				"SquadID_AD_T1_006_2_2",
				"SquadID_AD_T1_006_2_3",
				"SquadID_AD_T1_006_2_4",
				"SquadID_AD_T1_006_2_5",
				"SquadID_AD_T2_001_1_0",
				"SquadID_AD_T2_001_2_1",
				"SquadID_AD_T2_001_2_2",
				"SquadID_AD_T2_001_2_3",
				"SquadID_AD_T2_001_2_4",
				"SquadID_AD_T2_001_2_5",
				"SquadID_AD_T2_002_1_0",
				"SquadID_AD_T2_002_2_1",
				"SquadID_AD_T2_002_2_2",
				"SquadID_AD_T2_002_2_3",
				"SquadID_AD_T2_002_2_4",
				"SquadID_AD_T2_002_2_5",
				"SquadID_AD_T2_003_1_0",
				"SquadID_AD_T2_003_2_1",
				"SquadID_AD_T2_003_2_2",
				"SquadID_AD_T2_003_2_3",
				"SquadID_AD_T2_003_2_4",
				"SquadID_AD_T2_003_2_5",
				"SquadID_AD_T2_004_1_0",
				"SquadID_AD_T2_004_2_1",
				"SquadID_AD_T2_004_2_2",
				"SquadID_AD_T2_004_2_3",
				"SquadID_AD_T2_004_2_4",
				"SquadID_AD_T2_004_2_5",
				"SquadID_AD_T2_005_1_0",
				"SquadID_AD_T2_005_2_1",
				"SquadID_AD_T2_005_2_2",
				"SquadID_AD_T2_005_2_3",
				"SquadID_AD_T2_005_2_4",
				"SquadID_AD_T2_005_2_5",
				"SquadID_AD_T2_006_1_0",
				"SquadID_AD_T2_006_2_1",
				"SquadID_AD_T2_006_2_2",
				"SquadID_AD_T2_006_2_3",
				"SquadID_AD_T2_006_2_4",
				"SquadID_AD_T2_006_2_5",
				"SquadID_AD_T3_001_1_0",
				"SquadID_AD_T3_001_2_1",
				"SquadID_AD_T3_001_2_2",
				"SquadID_AD_T3_001_2_3",
				"SquadID_AD_T3_001_2_4",
				"SquadID_AD_T3_001_2_5",
				"SquadID_AD_T3_002_1_0",
				"SquadID_AD_T3_002_2_1",
				"SquadID_AD_T3_002_2_2",
				"SquadID_AD_T3_002_2_3",
				"SquadID_AD_T3_002_2_4",
				"SquadID_AD_T3_002_2_5",
				"SquadID_AD_T3_003_1_0",
				"SquadID_AD_T3_003_2_1",
				"SquadID_AD_T3_003_2_2",
				"SquadID_AD_T3_003_2_3",
				"SquadID_AD_T3_003_2_4",
				"SquadID_AD_T3_003_2_5",
				"SquadID_AD_T3_004_1_0",
				"SquadID_AD_T3_004_2_1",
				"SquadID_AD_T3_004_2_2",
				"SquadID_AD_T3_004_2_3",
				"SquadID_AD_T3_004_2_4",
				"SquadID_AD_T3_004_2_5",
				"SquadID_AD_T3_005_1_0",
				"SquadID_AD_T3_005_2_1",
				"SquadID_AD_T3_005_2_2",
				"SquadID_AD_T3_005_2_3",
				"SquadID_AD_T3_005_2_4",
				"SquadID_AD_T3_005_2_5",
				"SquadID_AD_T3_006_1_0",
				"SquadID_AD_T3_006_2_1",
				"SquadID_AD_T3_006_2_2",
				"SquadID_AD_T3_006_2_3",
				"SquadID_AD_T3_006_2_4",
				"SquadID_AD_T3_006_2_5",
				"SquadID_AD_T4_001_1_0",
				"SquadID_AD_T4_001_2_1",
				"SquadID_AD_T4_001_2_2",
				"SquadID_AD_T4_001_2_3",
				"SquadID_AD_T4_001_2_4",
				"SquadID_AD_T4_001_2_5",
				"SquadID_AD_T4_002_1_0",
				"SquadID_AD_T4_002_2_1",
				"SquadID_AD_T4_002_2_2",
				"SquadID_AD_T4_002_2_3",
				"SquadID_AD_T4_002_2_4",
				"SquadID_AD_T4_002_2_5",
				"SquadID_AD_T4_003_1_0",
				"SquadID_AD_T4_003_2_1",
				"SquadID_AD_T4_003_2_2",
				"SquadID_AD_T4_003_2_3",
				"SquadID_AD_T4_003_2_4",
				"SquadID_AD_T4_003_2_5",
				"SquadID_AD_T4_004_1_0",
				"SquadID_AD_T4_004_2_1",
				"SquadID_AD_T4_004_2_2",
				"SquadID_AD_T4_004_2_3",
				"SquadID_AD_T4_004_2_4",
				"SquadID_AD_T4_004_2_5",
				"SquadID_AD_T4_005_1_0",
				"SquadID_AD_T4_005_2_1",
				"SquadID_AD_T4_005_2_2",
				"SquadID_AD_T4_005_2_3",
				"SquadID_AD_T4_005_2_4",
				"SquadID_AD_T4_005_2_5",
				"SquadID_AD_T4_006_1_0",
				"SquadID_AD_T4_006_2_1",
				"SquadID_AD_T4_006_2_2",
				"SquadID_AD_T4_006_2_3",
				"SquadID_AD_T4_006_2_4",
				"SquadID_AD_T4_006_2_5",
				"SquadID_LA_T1_001_1_0",
				"SquadID_LA_T1_001_1_1",
				"SquadID_LA_T1_001_1_2",
				"SquadID_LA_T1_002_1_0",
				"SquadID_LA_T1_002_1_1",
				"SquadID_LA_T1_002_1_2",
				"SquadID_LA_T1_003_1_0",
				"SquadID_LA_T1_003_1_1",
				"SquadID_LA_T1_003_1_2",
				"SquadID_LA_T1_004_1_0",
				"SquadID_LA_T1_004_1_1",
				"SquadID_LA_T1_004_1_2",
				"SquadID_LA_T1_005_1_0",
				"SquadID_LA_T1_005_1_1",
				"SquadID_LA_T1_005_1_2",
				"SquadID_LA_T1_011_1_0",
				"SquadID_LA_T1_011_1_1",
				"SquadID_LA_T1_011_1_2",
				"SquadID_LA_T1_012_1_0",
				"SquadID_LA_T1_012_1_1",
				"SquadID_LA_T1_012_1_2",
				"SquadID_LA_T1_013_1_0",
				"SquadID_LA_T1_013_1_1",
				"SquadID_LA_T1_013_1_2",
				"SquadID_LA_T1_014_1_0",
				"SquadID_LA_T1_014_1_1",
				"SquadID_LA_T1_014_1_2",
				"SquadID_LA_T1_015_1_0",
				"SquadID_LA_T1_015_1_1",
				"SquadID_LA_T1_015_1_2",
				"SquadID_LA_T2_016_1_0",
				"SquadID_LA_T2_017_1_0",
				"SquadID_LA_T2_018_1_0",
				"SquadID_LA_T3_019_1_0",
				"SquadID_LA_T3_020_1_0",
				"SquadID_LA_T1_021_1_0",
				"SquadID_LA_T1_021_1_1",
				"SquadID_LA_T1_021_1_2",
				"SquadID_LA_T1_022_1_0",
				"SquadID_LA_T1_022_1_1",
				"SquadID_LA_T1_022_1_2",
				"SquadID_LA_T1_023_1_0",
				"SquadID_LA_T1_023_1_1",
				"SquadID_LA_T1_023_1_2",
				"SquadID_LA_T1_024_1_0",
				"SquadID_LA_T1_024_1_1",
				"SquadID_LA_T1_024_1_2",
				"SquadID_LA_T1_025_1_0",
				"SquadID_LA_T2_026_1_0",
				"SquadID_LA_T2_027_1_0",
				"SquadID_LA_T2_028_1_0",
				"SquadID_LA_T3_029_1_0",
				"SquadID_LA_T3_030_1_0",
				"SquadID_LA_T1_031_1_0",
				"SquadID_LA_T1_031_1_1",
				"SquadID_LA_T1_031_1_2",
				"SquadID_LA_T1_032_1_0",
				"SquadID_LA_T1_032_1_1",
				"SquadID_LA_T1_032_1_2",
				"SquadID_LA_T1_033_1_0",
				"SquadID_LA_T1_033_1_1",
				"SquadID_LA_T1_033_1_2",
				"SquadID_LA_T1_034_1_0",
				"SquadID_LA_T1_034_1_1",
				"SquadID_LA_T1_034_1_2",
				"SquadID_LA_T1_035_1_0",
				"SquadID_LA_T2_036_1_0",
				"SquadID_LA_T2_037_1_0",
				"SquadID_LA_T2_038_1_0",
				"SquadID_LA_T3_039_1_0",
				"SquadID_LA_T3_040_1_0",
		};
		/// <summary>
		/// Filled once by the constructor in the same order as rowIds, so Rows[k] is the row whose
		/// enum value is k. It is a public, mutable list. Any Add, Insert or Remove from outside
		/// shifts positions, and every later lookup by name or enum would then land on a different
		/// row. The field initializer runs before the constructor body, so the list exists by the
		/// time the Add calls run.
		/// </summary>
		public List<G2U_SquadRow> Rows = new List<G2U_SquadRow>();

		/// <summary>
		/// Each member's integer value is its index into Rows and into rowNames. The values run
		/// from 0 to 214 with no gaps or repeats. The lookup methods cast a member to int and use
		/// it directly as a list index, so members and values must not be renumbered independently
		/// of the Add calls. Enum.Parse matches these member names exactly and is case-sensitive.
		/// </summary>
		public enum rowIds
		{
			/// <summary>
			/// Value 0 points to the first row added by the constructor. Its ID is also the first
			/// string in rowNames and the first argument of the first Add call, so a lookup by this
			/// name returns Rows[0].
			/// </summary>
			SquadID_AD_T1_001_1_0 = 0,
			SquadID_AD_T1_001_2_1 = 1,
			SquadID_AD_T1_001_2_2 = 2,
			SquadID_AD_T1_001_2_3 = 3,
			SquadID_AD_T1_001_2_4 = 4,
			SquadID_AD_T1_001_2_5 = 5,
			/// <summary>
			/// The AD entries come in blocks of six: one name ending _1_0 followed by five ending
			/// _2_1 to _2_5. So the block for family 002 starts at 6 × 1 = 6, and in general family
			/// n of a T-group starts six values after family n−1.
			/// </summary>
			SquadID_AD_T1_002_1_0 = 6,
			SquadID_AD_T1_002_2_1 = 7,
			SquadID_AD_T1_002_2_2 = 8,
			SquadID_AD_T1_002_2_3 = 9,
			SquadID_AD_T1_002_2_4 = 10,
			SquadID_AD_T1_002_2_5 = 11,
			SquadID_AD_T1_003_1_0 = 12,
			SquadID_AD_T1_003_2_1 = 13,
			SquadID_AD_T1_003_2_2 = 14,
			SquadID_AD_T1_003_2_3 = 15,
			SquadID_AD_T1_003_2_4 = 16,
			SquadID_AD_T1_003_2_5 = 17,
			SquadID_AD_T1_004_1_0 = 18,
			SquadID_AD_T1_004_2_1 = 19,
			SquadID_AD_T1_004_2_2 = 20,
			SquadID_AD_T1_004_2_3 = 21,
			SquadID_AD_T1_004_2_4 = 22,
			SquadID_AD_T1_004_2_5 = 23,
			SquadID_AD_T1_005_1_0 = 24,
			SquadID_AD_T1_005_2_1 = 25,
			SquadID_AD_T1_005_2_2 = 26,
			SquadID_AD_T1_005_2_3 = 27,
			SquadID_AD_T1_005_2_4 = 28,
			SquadID_AD_T1_005_2_5 = 29,
			SquadID_AD_T1_006_1_0 = 30,
			SquadID_AD_T1_006_2_1 = 31,
			SquadID_AD_T1_006_2_2 = 32,
			SquadID_AD_T1_006_2_3 = 33,
			SquadID_AD_T1_006_2_4 = 34,
			SquadID_AD_T1_006_2_5 = 35,
			/// <summary>
			/// The T2 group starts at 36 because T1 holds six families of six rows each (6 × 6 =
			/// 36). Its values continue the count without restarting, so a T2 ID's value is 36 plus
			/// its position inside T2.
			/// </summary>
			SquadID_AD_T2_001_1_0 = 36,
			SquadID_AD_T2_001_2_1 = 37,
			SquadID_AD_T2_001_2_2 = 38,
			SquadID_AD_T2_001_2_3 = 39,
			SquadID_AD_T2_001_2_4 = 40,
			SquadID_AD_T2_001_2_5 = 41,
			SquadID_AD_T2_002_1_0 = 42,
			SquadID_AD_T2_002_2_1 = 43,
			SquadID_AD_T2_002_2_2 = 44,
			SquadID_AD_T2_002_2_3 = 45,
			SquadID_AD_T2_002_2_4 = 46,
			SquadID_AD_T2_002_2_5 = 47,
			SquadID_AD_T2_003_1_0 = 48,
			SquadID_AD_T2_003_2_1 = 49,
			SquadID_AD_T2_003_2_2 = 50,
			SquadID_AD_T2_003_2_3 = 51,
			SquadID_AD_T2_003_2_4 = 52,
			SquadID_AD_T2_003_2_5 = 53,
			SquadID_AD_T2_004_1_0 = 54,
			SquadID_AD_T2_004_2_1 = 55,
			SquadID_AD_T2_004_2_2 = 56,
			SquadID_AD_T2_004_2_3 = 57,
			SquadID_AD_T2_004_2_4 = 58,
			SquadID_AD_T2_004_2_5 = 59,
			SquadID_AD_T2_005_1_0 = 60,
			SquadID_AD_T2_005_2_1 = 61,
			SquadID_AD_T2_005_2_2 = 62,
			SquadID_AD_T2_005_2_3 = 63,
			SquadID_AD_T2_005_2_4 = 64,
			SquadID_AD_T2_005_2_5 = 65,
			SquadID_AD_T2_006_1_0 = 66,
			SquadID_AD_T2_006_2_1 = 67,
			SquadID_AD_T2_006_2_2 = 68,
			SquadID_AD_T2_006_2_3 = 69,
			SquadID_AD_T2_006_2_4 = 70,
			SquadID_AD_T2_006_2_5 = 71,
			/// <summary>
			/// T3 starts at 72 = 2 × 36, following the two full AD groups before it. Each AD
			/// T-group occupies exactly 36 consecutive values.
			/// </summary>
			SquadID_AD_T3_001_1_0 = 72,
			SquadID_AD_T3_001_2_1 = 73,
			SquadID_AD_T3_001_2_2 = 74,
			SquadID_AD_T3_001_2_3 = 75,
			SquadID_AD_T3_001_2_4 = 76,
			SquadID_AD_T3_001_2_5 = 77,
			SquadID_AD_T3_002_1_0 = 78,
			SquadID_AD_T3_002_2_1 = 79,
			SquadID_AD_T3_002_2_2 = 80,
			SquadID_AD_T3_002_2_3 = 81,
			SquadID_AD_T3_002_2_4 = 82,
			SquadID_AD_T3_002_2_5 = 83,
			SquadID_AD_T3_003_1_0 = 84,
			SquadID_AD_T3_003_2_1 = 85,
			SquadID_AD_T3_003_2_2 = 86,
			SquadID_AD_T3_003_2_3 = 87,
			SquadID_AD_T3_003_2_4 = 88,
			SquadID_AD_T3_003_2_5 = 89,
			SquadID_AD_T3_004_1_0 = 90,
			SquadID_AD_T3_004_2_1 = 91,
			SquadID_AD_T3_004_2_2 = 92,
			SquadID_AD_T3_004_2_3 = 93,
			SquadID_AD_T3_004_2_4 = 94,
			SquadID_AD_T3_004_2_5 = 95,
			SquadID_AD_T3_005_1_0 = 96,
			SquadID_AD_T3_005_2_1 = 97,
			SquadID_AD_T3_005_2_2 = 98,
			SquadID_AD_T3_005_2_3 = 99,
			SquadID_AD_T3_005_2_4 = 100,
			SquadID_AD_T3_005_2_5 = 101,
			SquadID_AD_T3_006_1_0 = 102,
			SquadID_AD_T3_006_2_1 = 103,
			SquadID_AD_T3_006_2_2 = 104,
			SquadID_AD_T3_006_2_3 = 105,
			SquadID_AD_T3_006_2_4 = 106,
			SquadID_AD_T3_006_2_5 = 107,
			/// <summary>
			/// T4 starts at 108 = 3 × 36. Its last member, SquadID_AD_T4_006_2_5, has value 143,
			/// which closes the AD range of 4 × 36 = 144 entries.
			/// </summary>
			SquadID_AD_T4_001_1_0 = 108,
			SquadID_AD_T4_001_2_1 = 109,
			SquadID_AD_T4_001_2_2 = 110,
			SquadID_AD_T4_001_2_3 = 111,
			SquadID_AD_T4_001_2_4 = 112,
			SquadID_AD_T4_001_2_5 = 113,
			SquadID_AD_T4_002_1_0 = 114,
			SquadID_AD_T4_002_2_1 = 115,
			SquadID_AD_T4_002_2_2 = 116,
			SquadID_AD_T4_002_2_3 = 117,
			SquadID_AD_T4_002_2_4 = 118,
			SquadID_AD_T4_002_2_5 = 119,
			SquadID_AD_T4_003_1_0 = 120,
			SquadID_AD_T4_003_2_1 = 121,
			SquadID_AD_T4_003_2_2 = 122,
			SquadID_AD_T4_003_2_3 = 123,
			SquadID_AD_T4_003_2_4 = 124,
			SquadID_AD_T4_003_2_5 = 125,
			SquadID_AD_T4_004_1_0 = 126,
			SquadID_AD_T4_004_2_1 = 127,
			SquadID_AD_T4_004_2_2 = 128,
			SquadID_AD_T4_004_2_3 = 129,
			SquadID_AD_T4_004_2_4 = 130,
			SquadID_AD_T4_004_2_5 = 131,
			SquadID_AD_T4_005_1_0 = 132,
			SquadID_AD_T4_005_2_1 = 133,
			SquadID_AD_T4_005_2_2 = 134,
			SquadID_AD_T4_005_2_3 = 135,
			SquadID_AD_T4_005_2_4 = 136,
			SquadID_AD_T4_005_2_5 = 137,
			SquadID_AD_T4_006_1_0 = 138,
			SquadID_AD_T4_006_2_1 = 139,
			SquadID_AD_T4_006_2_2 = 140,
			SquadID_AD_T4_006_2_3 = 141,
			SquadID_AD_T4_006_2_4 = 142,
			SquadID_AD_T4_006_2_5 = 143,
			/// <summary>
			/// The LA entries start at 144 because the 144 AD entries come before them. LA families
			/// use three entries (_1_0, _1_1, _1_2) instead of six, so the six-per-block arithmetic
			/// used for AD does not apply from here on.
			/// </summary>
			SquadID_LA_T1_001_1_0 = 144,
			SquadID_LA_T1_001_1_1 = 145,
			SquadID_LA_T1_001_1_2 = 146,
			SquadID_LA_T1_002_1_0 = 147,
			SquadID_LA_T1_002_1_1 = 148,
			SquadID_LA_T1_002_1_2 = 149,
			SquadID_LA_T1_003_1_0 = 150,
			SquadID_LA_T1_003_1_1 = 151,
			SquadID_LA_T1_003_1_2 = 152,
			SquadID_LA_T1_004_1_0 = 153,
			SquadID_LA_T1_004_1_1 = 154,
			SquadID_LA_T1_004_1_2 = 155,
			SquadID_LA_T1_005_1_0 = 156,
			SquadID_LA_T1_005_1_1 = 157,
			SquadID_LA_T1_005_1_2 = 158,
			/// <summary>
			/// The numeric part of the IDs jumps from 005 to 011, but the enum values stay
			/// contiguous (158 then 159). The value therefore cannot be computed from the digits in
			/// a name; it is only the member's position in this list.
			/// </summary>
			SquadID_LA_T1_011_1_0 = 159,
			SquadID_LA_T1_011_1_1 = 160,
			SquadID_LA_T1_011_1_2 = 161,
			SquadID_LA_T1_012_1_0 = 162,
			SquadID_LA_T1_012_1_1 = 163,
			SquadID_LA_T1_012_1_2 = 164,
			SquadID_LA_T1_013_1_0 = 165,
			SquadID_LA_T1_013_1_1 = 166,
			SquadID_LA_T1_013_1_2 = 167,
			SquadID_LA_T1_014_1_0 = 168,
			SquadID_LA_T1_014_1_1 = 169,
			SquadID_LA_T1_014_1_2 = 170,
			SquadID_LA_T1_015_1_0 = 171,
			SquadID_LA_T1_015_1_1 = 172,
			SquadID_LA_T1_015_1_2 = 173,
			/// <summary>
			/// These five IDs have only an _1_0 entry each, so each takes a single value (174 to
			/// 178) instead of a block of three.
			/// </summary>
			SquadID_LA_T2_016_1_0 = 174,
			SquadID_LA_T2_017_1_0 = 175,
			SquadID_LA_T2_018_1_0 = 176,
			SquadID_LA_T3_019_1_0 = 177,
			SquadID_LA_T3_020_1_0 = 178,
			/// <summary>
			/// The order follows the source sheet, not sorted IDs: this T1 entry comes after T3
			/// entries. Sorting the members alphabetically or by number would change their values
			/// and break the match with the order of the Add calls.
			/// </summary>
			SquadID_LA_T1_021_1_0 = 179,
			SquadID_LA_T1_021_1_1 = 180,
			SquadID_LA_T1_021_1_2 = 181,
			SquadID_LA_T1_022_1_0 = 182,
			SquadID_LA_T1_022_1_1 = 183,
			SquadID_LA_T1_022_1_2 = 184,
			SquadID_LA_T1_023_1_0 = 185,
			SquadID_LA_T1_023_1_1 = 186,
			SquadID_LA_T1_023_1_2 = 187,
			SquadID_LA_T1_024_1_0 = 188,
			SquadID_LA_T1_024_1_1 = 189,
			SquadID_LA_T1_024_1_2 = 190,
			SquadID_LA_T1_025_1_0 = 191,
			SquadID_LA_T2_026_1_0 = 192,
			SquadID_LA_T2_027_1_0 = 193,
			SquadID_LA_T2_028_1_0 = 194,
			SquadID_LA_T3_029_1_0 = 195,
			SquadID_LA_T3_030_1_0 = 196,
			SquadID_LA_T1_031_1_0 = 197,
			SquadID_LA_T1_031_1_1 = 198,
			SquadID_LA_T1_031_1_2 = 199,
			SquadID_LA_T1_032_1_0 = 200,
			SquadID_LA_T1_032_1_1 = 201,
			SquadID_LA_T1_032_1_2 = 202,
			SquadID_LA_T1_033_1_0 = 203,
			SquadID_LA_T1_033_1_1 = 204,
			SquadID_LA_T1_033_1_2 = 205,
			SquadID_LA_T1_034_1_0 = 206,
			SquadID_LA_T1_034_1_1 = 207,
			SquadID_LA_T1_034_1_2 = 208,
			SquadID_LA_T1_035_1_0 = 209,
			SquadID_LA_T2_036_1_0 = 210,
			SquadID_LA_T2_037_1_0 = 211,
			SquadID_LA_T2_038_1_0 = 212,
			SquadID_LA_T3_039_1_0 = 213,
			/// <summary>
			/// The highest value, 214, gives 215 members in total, matching the 215 strings in
			/// rowNames and the 215 Add calls. A new squad can be appended here as 215, provided a
			/// matching name and Add call are appended at the end of the other two lists.
			/// </summary>
			SquadID_LA_T3_040_1_0 = 214,
		}

		/// <summary>
		/// Builds every row with literal string arguments, in exactly the enum order. The nth Add
		/// call becomes Rows[n−1], so the order of the calls is what ties each ID to its enum
		/// value. Each row's values are stored as written; nothing here derives one row from
		/// another, so changing a base row does not change its variants. The constructor is private
		/// and runs once, when the holder class creates the single instance.
		/// </summary>
		private G2U_Squad()
		{
			// Each Add passes 26 strings. In order: the ID, a digit matching the one after T in
			// the ID, a display name, a class label, the group code (AD or LA), two flag-like
			// digits, five linked IDs, a description, then further values, a Unit_ ID, counts, two
			// paired numbers and three trailing labels. In every row in this table, the 23rd
			// argument is twice the 22nd, for example 20 and 40 here. This base row has 1 as its
			// sixth argument and lists its five _2_x variants by ID.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_1_0", "1", "Skeleton", "Militia", "AD", "1", "1", "SquadID_AD_T1_001_2_1", "SquadID_AD_T1_001_2_2", "SquadID_AD_T1_001_2_3", "SquadID_AD_T1_001_2_4", "SquadID_AD_T1_001_2_5", "A group of mindless but well-armed skeletons.", "0.5", "1", "Unit_AD_T1_001_1_0", "5", "", "0", "", "0", "20", "40", "BASE", "UNIVERSAL", "TRUE"));
			// A variant row has 2 as its sixth argument and 0 as its seventh, and leaves the five
			// linked-ID slots and the description empty. Code that follows the links from a base
			// row reaches variants like this one by ID string, not by position.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_2_1", "1", "Tough Skeleton", "Militia", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_001_2_1", "5", "", "0", "", "0", "20", "40", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_2_2", "1", "Deadly Skeleton", "Militia", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_001_2_2", "5", "", "0", "", "0", "20", "40", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_2_3", "1", "Swift Skeleton", "Militia", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_001_2_3", "5", "", "0", "", "0", "20", "40", "BASE", "UNIVERSAL", "TRUE"));
			// Variants can differ from their base in any field. Here the 22nd and 23rd arguments
			// are 15 and 30 instead of 20 and 40, and they still keep the two-to-one pairing.
			// Editing a base row's values therefore never updates its variants; each row must be
			// changed on its own.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_2_4", "1", "Budget Skeleton", "Militia", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_001_2_4", "5", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_001_2_5", "1", "Sneaky Skeleton", "Militia", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_001_2_5", "5", "", "0", "", "0", "20", "40", "BASE", "UNIVERSAL", "TRUE"));
			// The second AD family starts at Rows[6], matching rowIds value 6
			// (SquadID_AD_T1_002_1_0). Like the first family, the base row names its five variants
			// in the 8th to 12th arguments, and each variant has its own Add call in the next five
			// positions.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_1_0", "1", "Soldier", "Swordsman", "AD", "1", "1", "SquadID_AD_T1_002_2_1", "SquadID_AD_T1_002_2_2", "SquadID_AD_T1_002_2_3", "SquadID_AD_T1_002_2_4", "SquadID_AD_T1_002_2_5", "A squad of undead soldiers. They maybe soulless but they still have some fighting spirit left in them", "0.5", "3", "Unit_AD_T1_002_1_0", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_2_1", "1", "Tough Soldier", "Swordsman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "3", "Unit_AD_T1_002_2_1", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_2_2", "1", "Deadly Soldier", "Swordsman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "3", "Unit_AD_T1_002_2_2", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_2_3", "1", "Armored Soldier", "Swordsman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "3", "Unit_AD_T1_002_2_3", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_2_4", "1", "Resourceful Soldier", "Swordsman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "3", "Unit_AD_T1_002_2_4", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_002_2_5", "1", "Brutal Soldier", "Swordsman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "3", "Unit_AD_T1_002_2_5", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_1_0", "1", "Fletcher", "Archer", "AD", "1", "1", "SquadID_AD_T1_003_2_1", "SquadID_AD_T1_003_2_2", "SquadID_AD_T1_003_2_3", "SquadID_AD_T1_003_2_4", "SquadID_AD_T1_003_2_5", "A squad of undead archers. They maybe aimless but they can still shoot arrows.", "0.5", "4", "Unit_AD_T1_003_1_0", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_2_1", "1", "Deadly Fletcher", "Archer", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T1_003_2_1", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_2_2", "1", "Vigilant Fletcher", "Archer", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T1_003_2_2", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_2_3", "1", "Swift Fletcher", "Archer", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T1_003_2_3", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_2_4", "1", "Poisonous Fletcher", "Archer", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T1_003_2_4", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_003_2_5", "1", "Explosive Fletcher", "Archer", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T1_003_2_5", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_1_0", "1", "Brute", "Pikeman", "AD", "1", "1", "SquadID_AD_T1_004_2_1", "SquadID_AD_T1_004_2_2", "SquadID_AD_T1_004_2_3", "SquadID_AD_T1_004_2_4", "SquadID_AD_T1_004_2_5", "Brute Gorkish warrior, slow but can pack a punch.", "0.5", "6", "Unit_AD_T1_004_1_0", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_2_1", "1", "Armored Brute", "Pikeman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T1_004_2_1", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_2_2", "1", "Fortifying Brute", "Pikeman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T1_004_2_2", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_2_3", "1", "Brutal Brute", "Pikeman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T1_004_2_3", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_2_4", "1", "Raging Brute", "Pikeman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T1_004_2_4", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_004_2_5", "1", "Battlecry Brute", "Pikeman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T1_004_2_5", "1", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_1_0", "1", "Demon Fiend", "Horde", "AD", "1", "1", "SquadID_AD_T1_005_2_1", "SquadID_AD_T1_005_2_2", "SquadID_AD_T1_005_2_3", "SquadID_AD_T1_005_2_4", "SquadID_AD_T1_005_2_5", "A swarm of roach-like small demons that will creep unto your dreams.", "0.5", "1", "Unit_AD_T1_005_1_0", "6", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			// This variant's 17th argument is 8, while its base and its siblings use 6. Fields are
			// copied per row, not inherited from the family's base row.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_2_1", "1", "Nimble Demon Fiend", "Horde", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_005_2_1", "8", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_2_2", "1", "Horde Demon Fiend", "Horde", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_005_2_2", "6", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_2_3", "1", "Budget Demon Fiend", "Horde", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_005_2_3", "6", "", "0", "", "0", "10", "20", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_2_4", "1", "Poisonous Demon Fiend", "Horde", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_005_2_4", "6", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_005_2_5", "1", "Unstable Demon Fiend", "Horde", "AD", "2", "0", "", "", "", "", "", "", "0.5", "1", "Unit_AD_T1_005_2_5", "6", "", "0", "", "0", "15", "30", "BASE", "UNIVERSAL", "TRUE"));
			// A base row can have an empty description. Callers reading descriptions should expect
			// empty strings on base rows as well as on variants.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_1_0", "1", "Demon Mage", "Mage", "AD", "1", "1", "SquadID_AD_T1_006_2_1", "SquadID_AD_T1_006_2_2", "SquadID_AD_T1_006_2_3", "SquadID_AD_T1_006_2_4", "SquadID_AD_T1_006_2_5", "", "0.5", "8", "Unit_AD_T1_006_1_0", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_2_1", "1", "Adept Demon Mage", "Mage", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T1_006_2_1", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_2_2", "1", "Pyromaniac Demon Mage", "Mage", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T1_006_2_2", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_2_3", "1", "Brutal Demon Mage", "Mage", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T1_006_2_3", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_2_4", "1", "Inspiring Demon Mage", "Mage", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T1_006_2_4", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T1_006_2_5", "1", "Master Demon Mage", "Mage", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T1_006_2_5", "2", "", "0", "", "0", "60", "120", "BASE", "UNIVERSAL", "TRUE"));
			// The T2 group starts at Rows[36]. Its second argument switches to 2, which matches
			// the digit after T in each ID of this group.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_1_0", "2", "Grunt", "Warrior", "AD", "1", "1", "SquadID_AD_T2_001_2_1", "SquadID_AD_T2_001_2_2", "SquadID_AD_T2_001_2_3", "SquadID_AD_T2_001_2_4", "SquadID_AD_T2_001_2_5", "Orc warriors armed with two handed axes. They maybe a little bit slow, but they are formidable fighters", "0.5", "4", "Unit_AD_T2_001_1_0", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_2_1", "2", "Tough Grunt", "Warrior", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_001_2_1", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_2_2", "2", "Deadly Grunt", "Warrior", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_001_2_2", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_2_3", "2", "Armored Grunt", "Warrior", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_001_2_3", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_2_4", "2", "Battlecry Grunt", "Warrior", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_001_2_4", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_001_2_5", "2", "Brutal Grunt", "Warrior", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_001_2_5", "2", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_1_0", "2", "Axethrower", "Crossbowman", "AD", "1", "1", "SquadID_AD_T2_002_2_1", "SquadID_AD_T2_002_2_2", "SquadID_AD_T2_002_2_3", "SquadID_AD_T2_002_2_4", "SquadID_AD_T2_002_2_5", "", "0.5", "4", "Unit_AD_T2_002_1_0", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_2_1", "2", "Deadly Axethrower", "Crossbowman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_002_2_1", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_2_2", "2", "Brutal Axethrower", "Crossbowman", "AD", "2", "0", "", "", "", "", "", "Skeleton soldiers armed with throwing axe. Shorter range than archers but more agile", "0.5", "6", "Unit_AD_T2_002_2_2", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_2_3", "2", "Raging Axethrower", "Crossbowman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_002_2_3", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_2_4", "2", "Swift Axethrower", "Crossbowman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_002_2_4", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_002_2_5", "2", "Master Axethrower", "Crossbowman", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_002_2_5", "3", "", "0", "", "0", "40", "80", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_1_0", "2", "Gladiator", "Defender", "AD", "1", "1", "SquadID_AD_T2_003_2_1", "SquadID_AD_T2_003_2_2", "SquadID_AD_T2_003_2_3", "SquadID_AD_T2_003_2_4", "SquadID_AD_T2_003_2_5", "", "0.5", "6", "Unit_AD_T2_003_1_0", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_2_1", "2", "Armored Gladiator", "Defender", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_003_2_1", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_2_2", "2", "Tough Gladiator", "Defender", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_003_2_2", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_2_3", "2", "Battlecry Gladiator", "Defender", "AD", "2", "0", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T2_003_2_3", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_2_4", "2", "Intimidating Gladiator", "Defender", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_003_2_4", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_003_2_5", "2", "Inciting Gladiator", "Defender", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_003_2_5", "1", "", "0", "", "0", "50", "100", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_1_0", "2", "Demonblade", "Rogue", "AD", "1", "1", "SquadID_AD_T2_004_2_1", "SquadID_AD_T2_004_2_2", "SquadID_AD_T2_004_2_3", "SquadID_AD_T2_004_2_4", "SquadID_AD_T2_004_2_5", "", "0.5", "8", "Unit_AD_T2_004_1_0", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_2_1", "2", "Deadly Demonblade", "Rogue", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_004_2_1", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_2_2", "2", "Swift Demonblade", "Rogue", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_004_2_2", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_2_3", "2", "Lethal Demonblade", "Rogue", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_004_2_3", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_2_4", "2", "Poisonous Demonblade", "Rogue", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_004_2_4", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_004_2_5", "2", "Resourceful Demonblade", "Rogue", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_004_2_5", "4", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			// The first family whose last three arguments are GENERATED, UNIVERSAL, FALSE instead
			// of BASE, UNIVERSAL, TRUE. Throughout the table, BASE always comes with TRUE and
			// GENERATED always with FALSE, and the middle label is always UNIVERSAL.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_1_0", "2", "Plague Doctor", "Priest", "AD", "1", "1", "SquadID_AD_T2_005_2_1", "SquadID_AD_T2_005_2_2", "SquadID_AD_T2_005_2_3", "SquadID_AD_T2_005_2_4", "SquadID_AD_T2_005_2_5", "", "0.5", "4", "Unit_AD_T2_005_1_0", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_2_1", "2", "Vigilant Plague Doctor", "Priest", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_005_2_1", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_2_2", "2", "Cursing Plague Doctor", "Priest", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_005_2_2", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_2_3", "2", "Invigorating Plague Doctor", "Priest", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_005_2_3", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_2_4", "2", "Brutal Plague Doctor", "Priest", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_005_2_4", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_005_2_5", "2", "Fortifying Plague Doctor", "Priest", "AD", "2", "0", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T2_005_2_5", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			// The T2 block goes back to BASE and TRUE after the GENERATED family above. The label
			// is set per row and does not depend on the T-group.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_1_0", "2", "Bomber", "Demolition", "AD", "1", "1", "SquadID_AD_T2_006_2_1", "SquadID_AD_T2_006_2_2", "SquadID_AD_T2_006_2_3", "SquadID_AD_T2_006_2_4", "SquadID_AD_T2_006_2_5", "Spreads desease and sickness throughout the land. Can heal fellow undead.", "0.5", "8", "Unit_AD_T2_006_1_0", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_2_1", "2", "Infiltrator Bomber", "Demolition", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_006_2_1", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_2_2", "2", "Swift Bomber", "Demolition", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_006_2_2", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_2_3", "2", "Skillful Bomber", "Demolition", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_006_2_3", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_2_4", "2", "Pyromaniac Bomber", "Demolition", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_006_2_4", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T2_006_2_5", "2", "Master Bomber", "Demolition", "AD", "2", "0", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T2_006_2_5", "1", "", "0", "", "0", "30", "60", "BASE", "UNIVERSAL", "TRUE"));
			// From T3 on, the variant rows (sixth argument 2) carry 1 as their seventh argument,
			// where T1 and T2 variants carry 0. Base rows carry 1 there throughout AD. Every AD
			// row from here to the end of AD is GENERATED with FALSE.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_1_0", "3", "Ruff Rider", "Raider", "AD", "1", "1", "SquadID_AD_T3_001_2_1", "SquadID_AD_T3_001_2_2", "SquadID_AD_T3_001_2_3", "SquadID_AD_T3_001_2_4", "SquadID_AD_T3_001_2_5", "A demolition crew filled with suicidal goblins obsessed in blowing up buildings. Very volatile, will explode when killed", "0.5", "6", "Unit_AD_T3_001_1_0", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_2_1", "3", "Brutal Ruff Rider", "Raider", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_001_2_1", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_2_2", "3", "Deadly Ruff Rider", "Raider", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_001_2_2", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_2_3", "3", "Hasty Ruff Rider", "Raider", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_001_2_3", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_2_4", "3", "Quick Ruff Rider", "Raider", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_001_2_4", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_001_2_5", "3", "Resourceful Ruff Rider", "Raider", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_001_2_5", "3", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_1_0", "3", "Blunderbuss", "Musketeer", "AD", "1", "1", "SquadID_AD_T3_002_2_1", "SquadID_AD_T3_002_2_2", "SquadID_AD_T3_002_2_3", "SquadID_AD_T3_002_2_4", "SquadID_AD_T3_002_2_5", "", "0.5", "6", "Unit_AD_T3_002_1_0", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_2_1", "3", "Deadly Blunderbuss", "Musketeer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_002_2_1", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_2_2", "3", "Swift Blunderbuss", "Musketeer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_002_2_2", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_2_3", "3", "Vigilant Blunderbuss", "Musketeer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_002_2_3", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_2_4", "3", "Budget Blunderbuss", "Musketeer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_002_2_4", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_002_2_5", "3", "Brutal Blunderbuss", "Musketeer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_002_2_5", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_1_0", "3", "Death Knight", "Knight Cavalry", "AD", "1", "1", "SquadID_AD_T3_003_2_1", "SquadID_AD_T3_003_2_2", "SquadID_AD_T3_003_2_3", "SquadID_AD_T3_003_2_4", "SquadID_AD_T3_003_2_5", "", "0.5", "6", "Unit_AD_T3_003_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_2_1", "3", "Fortifying Death Knight", "Knight Cavalry", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_003_2_1", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_2_2", "3", "Savage Death Knight", "Knight Cavalry", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_003_2_2", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_2_3", "3", "Armored Death Knight", "Knight Cavalry", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_003_2_3", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_2_4", "3", "Inspiring Death Knight", "Knight Cavalry", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_003_2_4", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_003_2_5", "3", "Charging Death Knight", "Knight Cavalry", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_003_2_5", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_1_0", "3", "Demonic Imp", "Mage Horde", "AD", "1", "1", "SquadID_AD_T3_004_2_1", "SquadID_AD_T3_004_2_2", "SquadID_AD_T3_004_2_3", "SquadID_AD_T3_004_2_4", "SquadID_AD_T3_004_2_5", "", "0.5", "6", "Unit_AD_T3_004_1_0", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_2_1", "3", "Horde Demonic Imp", "Mage Horde", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_004_2_1", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_2_2", "3", "Inspiring Demonic Imp", "Mage Horde", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_004_2_2", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_2_3", "3", "Spellseeker Demonic Imp", "Mage Horde", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_004_2_3", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_2_4", "3", "Budget Demonic Imp", "Mage Horde", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_004_2_4", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_004_2_5", "3", "Nimble Demonic Imp", "Mage Horde", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_004_2_5", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_1_0", "3", "Shadow Mage", "Wizard", "AD", "1", "1", "SquadID_AD_T3_005_2_1", "SquadID_AD_T3_005_2_2", "SquadID_AD_T3_005_2_3", "SquadID_AD_T3_005_2_4", "SquadID_AD_T3_005_2_5", "", "0.5", "6", "Unit_AD_T3_005_1_0", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_2_1", "3", "Adroit Shadow Mage", "Wizard", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_005_2_1", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_2_2", "3", "Conjurer Shadow Mage", "Wizard", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_005_2_2", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_2_3", "3", "Deadly Shadow Mage", "Wizard", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_005_2_3", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_2_4", "3", "Adept Shadow Mage", "Wizard", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_005_2_4", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_005_2_5", "3", "Master Shadow Mage", "Wizard", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_005_2_5", "2", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_1_0", "3", "Flagbearer", "Initiator", "AD", "1", "1", "SquadID_AD_T3_006_2_1", "SquadID_AD_T3_006_2_2", "SquadID_AD_T3_006_2_3", "SquadID_AD_T3_006_2_4", "SquadID_AD_T3_006_2_5", "", "0.5", "6", "Unit_AD_T3_006_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_2_1", "3", "Fortifying Flagbearer", "Initiator", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_006_2_1", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_2_2", "3", "Resourceful Flagbearer", "Initiator", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_006_2_2", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_2_3", "3", "Battlecry Flagbearer", "Initiator", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_006_2_3", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_2_4", "3", "Hasty Flagbearer", "Initiator", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_006_2_4", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T3_006_2_5", "3", "Inspiring Flagbearer", "Initiator", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T3_006_2_5", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			// The T4 group starts at Rows[108] = 3 × 36 and keeps the six-row family layout. Its
			// second argument is 4.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_1_0", "4", "Berserker", "Berserker", "AD", "1", "1", "SquadID_AD_T4_001_2_1", "SquadID_AD_T4_001_2_2", "SquadID_AD_T4_001_2_3", "SquadID_AD_T4_001_2_4", "SquadID_AD_T4_001_2_5", "", "0.5", "6", "Unit_AD_T4_001_1_0", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_2_1", "4", "Brutal Berserker", "Berserker", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_001_2_1", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_2_2", "4", "Armored Berserker", "Berserker", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_001_2_2", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_2_3", "4", "Battlecry Berserker", "Berserker", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_001_2_3", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_2_4", "4", "Hasty Berserker", "Berserker", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_001_2_4", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_001_2_5", "4", "Master Berserker", "Berserker", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_001_2_5", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_1_0", "4", "Dark Ranger", "Ranger", "AD", "1", "1", "SquadID_AD_T4_002_2_1", "SquadID_AD_T4_002_2_2", "SquadID_AD_T4_002_2_3", "SquadID_AD_T4_002_2_4", "SquadID_AD_T4_002_2_5", "", "0.5", "6", "Unit_AD_T4_002_1_0", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_2_1", "4", "Swift Dark Ranger", "Ranger", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_002_2_1", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_2_2", "4", "Deadly Dark Ranger", "Ranger", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_002_2_2", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_2_3", "4", "Vigilant Dark Ranger", "Ranger", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_002_2_3", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_2_4", "4", "Resourceful Dark Ranger", "Ranger", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_002_2_4", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_002_2_5", "4", "Master Dark Ranger", "Ranger", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_002_2_5", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_1_0", "4", "Shadow Stalker", "Assassin", "AD", "1", "1", "SquadID_AD_T4_003_2_1", "SquadID_AD_T4_003_2_2", "SquadID_AD_T4_003_2_3", "SquadID_AD_T4_003_2_4", "SquadID_AD_T4_003_2_5", "A gang of Warg riding Orcish warriors. Fast moving and deadly", "0.5", "4", "Unit_AD_T4_003_1_0", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_2_1", "4", "Deadly Shadow Stalker", "Assassin", "AD", "2", "1", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T4_003_2_1", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_2_2", "4", "Swift Shadow Stalker", "Assassin", "AD", "2", "1", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T4_003_2_2", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_2_3", "4", "Resourceful Shadow Stalker", "Assassin", "AD", "2", "1", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T4_003_2_3", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_2_4", "4", "Skillful Shadow Stalker", "Assassin", "AD", "2", "1", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T4_003_2_4", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_003_2_5", "4", "Master Shadow Stalker", "Assassin", "AD", "2", "1", "", "", "", "", "", "", "0.5", "4", "Unit_AD_T4_003_2_5", "2", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_1_0", "4", "Warlock", "Sorcerer", "AD", "1", "1", "SquadID_AD_T4_004_2_1", "SquadID_AD_T4_004_2_2", "SquadID_AD_T4_004_2_3", "SquadID_AD_T4_004_2_4", "SquadID_AD_T4_004_2_5", "Leather armored trolls with musket shotguns. Their guns can shoot pellets that spreads in a cone ", "0.5", "6", "Unit_AD_T4_004_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_2_1", "4", "Quickcasting Warlock", "Sorcerer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_004_2_1", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_2_2", "4", "Resourceful Warlock", "Sorcerer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_004_2_2", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_2_3", "4", "Inspiring Warlock", "Sorcerer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_004_2_3", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_2_4", "4", "Vigilant Warlock", "Sorcerer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_004_2_4", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_004_2_5", "4", "Master Warlock", "Sorcerer", "AD", "2", "1", "", "", "", "", "", "", "0.5", "6", "Unit_AD_T4_004_2_5", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_1_0", "4", "Shadow Golem", "Giant", "AD", "1", "1", "SquadID_AD_T4_005_2_1", "SquadID_AD_T4_005_2_2", "SquadID_AD_T4_005_2_3", "SquadID_AD_T4_005_2_4", "SquadID_AD_T4_005_2_5", "Fallen knights who have sold their souls, now they fight for the undead", "0.5", "8", "Unit_AD_T4_005_1_0", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_2_1", "4", "Tough Shadow Golem", "Giant", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_005_2_1", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_2_2", "4", "Deadly Shadow Golem", "Giant", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_005_2_2", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_2_3", "4", "Armored Shadow Golem", "Giant", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_005_2_3", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_2_4", "4", "Raging Shadow Golem", "Giant", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_005_2_4", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_005_2_5", "4", "Unstable Shadow Golem", "Giant", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_005_2_5", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			// The last AD family starts at Rows[138]. Its final variant, SquadID_AD_T4_006_2_5,
			// becomes Rows[143], the last AD position.
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_1_0", "4", "Demon Marksman", "Sniper", "AD", "1", "1", "SquadID_AD_T4_006_2_1", "SquadID_AD_T4_006_2_2", "SquadID_AD_T4_006_2_3", "SquadID_AD_T4_006_2_4", "SquadID_AD_T4_006_2_5", "", "0.5", "8", "Unit_AD_T4_006_1_0", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_2_1", "4", "Deadly Demon Marksman", "Sniper", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_006_2_1", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_2_2", "4", "Vigilant Demon Marksman", "Sniper", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_006_2_2", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_2_3", "4", "Explosive Demon Marksman", "Sniper", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_006_2_3", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_2_4", "4", "Swift Demon Marksman", "Sniper", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_006_2_4", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_AD_T4_006_2_5", "4", "Master Demon Marksman", "Sniper", "AD", "2", "1", "", "", "", "", "", "", "0.5", "8", "Unit_AD_T4_006_2_5", "1", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			// The LA rows start at Rows[144]. Every LA row has 1 in both the sixth and seventh
			// arguments, empty linked-ID slots and an empty description, and 0 for the 14th and
			// 15th arguments. Each row stands alone; no LA row points to another by ID.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_001_1_0", "1", "Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_001_1_0", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_001_1_1", "1", "Charging Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_001_1_1", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_001_1_2", "1", "Sneaky Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_001_1_2", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_002_1_0", "1", "Swordsman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_002_1_0", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_002_1_1", "1", "Tough Swordsman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_002_1_1", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_002_1_2", "1", "Brutal Swordsman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_002_1_2", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_003_1_0", "1", "Hunter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_003_1_0", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_003_1_1", "1", "Poisonous Hunter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_003_1_1", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_003_1_2", "1", "Explosive Hunter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_003_1_2", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_004_1_0", "1", "Spearman", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_004_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_004_1_1", "1", "Charging Spearman", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_004_1_1", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_004_1_2", "1", "Brutal Spearman", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_004_1_2", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_005_1_0", "1", "Battering Ram", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_005_1_0", "5", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_005_1_1", "1", "Charging Battering Ram", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_005_1_1", "5", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_005_1_2", "1", "Sneaky Battering Ram", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_005_1_2", "5", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			// This row follows family 005 directly at Rows[159] even though its ID jumps to 011.
			// Only the order of the Add calls decides positions, not the numbers in the IDs.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_011_1_0", "1", "Snowfall Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_011_1_0", "4", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_011_1_1", "1", "Charging Snowfall Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_011_1_1", "4", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_011_1_2", "1", "Sneaky Snowfall Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_011_1_2", "4", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_012_1_0", "1", "Footman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_012_1_0", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_012_1_1", "1", "Tough Footman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_012_1_1", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_012_1_2", "1", "Brutal Footman", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_012_1_2", "2", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_013_1_0", "1", "Piercer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_013_1_0", "3", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_013_1_1", "1", "Vigilant Piercer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_013_1_1", "3", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_013_1_2", "1", "Brutal Piercer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_013_1_2", "3", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_014_1_0", "1", "Sentinel", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_014_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_014_1_1", "1", "Brutal Sentinel", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_014_1_1", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_014_1_2", "1", "Raging Sentinel", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_014_1_2", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_015_1_0", "1", "Mini Bear", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_015_1_0", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_015_1_1", "1", "Charging Mini Bear", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_015_1_1", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_015_1_2", "1", "Brutal Mini Bear", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_015_1_2", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			// These single rows (one _1_0 each) take one position apiece, Rows[174] to Rows[178].
			// Their second argument follows the T-digit in the ID, here 2.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_016_1_0", "2", "Snowchugger", "Mage", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_016_1_0", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_017_1_0", "2", "Splasher", "Priest", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_017_1_0", "1", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_018_1_0", "2", "Ram Rider", "Knight Cavalry", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_018_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_019_1_0", "3", "Man-of-Snow", "Berserker", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_019_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			// These rows have the table's largest pair of 22nd and 23rd arguments, 80 and 160, and
			// they still keep the two-to-one pairing.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_020_1_0", "3", "Ice Golem", "Giant", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_020_1_0", "1", "", "0", "", "0", "80", "160", "GENERATED", "UNIVERSAL", "FALSE"));
			// A T1 row comes after T3 rows here. It matches the unsorted enum order, so Rows[179]
			// lines up with SquadID_LA_T1_021_1_0 = 179.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_021_1_0", "1", "Al'Noobi Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_021_1_0", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_021_1_1", "1", "Tough Al'Noobi Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_021_1_1", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_021_1_2", "1", "Sneaky Al'Noobi Militia", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_021_1_2", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_022_1_0", "1", "Warrior", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_022_1_0", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_022_1_1", "1", "Poisonous Warrior", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_022_1_1", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_022_1_2", "1", "Savage Warrior", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_022_1_2", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_023_1_0", "1", "Venomspitter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_023_1_0", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_023_1_1", "1", "Vigilant Venomspitter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_023_1_1", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_023_1_2", "1", "Brutal Venomspitter", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_023_1_2", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_024_1_0", "1", "Champion", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_024_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_024_1_1", "1", "Savage Champion", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_024_1_1", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_024_1_2", "1", "Raging Champion", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_024_1_2", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			// A T1 ID with only the _1_0 row, unlike the three-row T1 families around it. It sits
			// at Rows[191].
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_025_1_0", "1", "Battle Beetle", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_025_1_0", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_026_1_0", "2", "Sandbender", "Mage", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_026_1_0", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_027_1_0", "2", "Stargazer", "Priest", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_027_1_0", "1", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_028_1_0", "2", "Scorpion Rider", "Knight Cavalry", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_028_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_029_1_0", "3", "Enchantress", "Sorcerer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_029_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_030_1_0", "3", "Assassin", "Assassin", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_030_1_0", "3", "", "0", "", "0", "70", "140", "GENERATED", "UNIVERSAL", "FALSE"));
			// The last LA series repeats the earlier layout of five T1 families followed by single
			// T2 and T3 rows, starting at Rows[197].
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_031_1_0", "1", "Acolyte", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_031_1_0", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_031_1_1", "1", "Tough Acolyte", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_031_1_1", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_031_1_2", "1", "Sneaky Acolyte", "Militia", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_031_1_2", "5", "", "0", "", "0", "20", "40", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_032_1_0", "1", "Zealot", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_032_1_0", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_032_1_1", "1", "Tough Zealot", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_032_1_1", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_032_1_2", "1", "Raging Zealot", "Swordsman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_032_1_2", "3", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_033_1_0", "1", "Archer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_033_1_0", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_033_1_1", "1", "Vigilant Archer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_033_1_1", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_033_1_2", "1", "Explosive Archer", "Archer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_033_1_2", "4", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_034_1_0", "1", "Templar", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_034_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_034_1_1", "1", "Charging Templar", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_034_1_1", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_034_1_2", "1", "Tough Templar", "Pikeman", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_034_1_2", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T1_035_1_0", "1", "Holy Ram", "Horde", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T1_035_1_0", "6", "", "0", "", "0", "30", "60", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_036_1_0", "2", "Sanctomancer", "Mage", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_036_1_0", "2", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_037_1_0", "2", "Priestess", "Priest", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_037_1_0", "1", "", "0", "", "0", "40", "80", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T2_038_1_0", "2", "Paladin", "Knight Cavalry", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T2_038_1_0", "1", "", "0", "", "0", "60", "120", "GENERATED", "UNIVERSAL", "FALSE"));
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_039_1_0", "3", "Archpriest", "Sorcerer", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_039_1_0", "1", "", "0", "", "0", "50", "100", "GENERATED", "UNIVERSAL", "FALSE"));
			// The 215th and final Add, which becomes Rows[214] to match the enum's last value
			// SquadID_LA_T3_040_1_0 = 214. New rows belong after this call, together with matching
			// entries at the end of the enum and rowNames.
			Rows.Add (new G2U_SquadRow ("SquadID_LA_T3_040_1_0", "3", "Silver Golem", "Giant", "LA", "1", "1", "", "", "", "", "", "", "0", "0", "Unit_LA_T3_040_1_0", "1", "", "0", "", "0", "80", "160", "GENERATED", "UNIVERSAL", "FALSE"));
		}

		/// <summary>
		/// Looks up a row by its ID text and returns it as IGoogle2uRow. The string is parsed into
		/// a rowIds value, and that value is used as the list index. On failure it logs an error
		/// and returns null, so callers must check for null. This overload and GetRow(string) do
		/// the same work and differ only in the return type.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			// Stays null unless the index succeeds, which gives the method its null-on-failure
			// result.
			IGoogle2uRow ReturnVal = null;
			try
			{
				// Example: "SquadID_AD_T1_002_1_0" parses to rowIds value 6, so the result is
				// Rows[6], the seventh row added by the constructor. Enum.Parse is case-sensitive
				// here and throws ArgumentException for unknown names. It also accepts numeric
				// text, so "6" gives the same row. A number outside 0 to 214 parses without error,
				// but Rows then throws ArgumentOutOfRangeException, a subclass of
				// ArgumentException, so the catch below also handles it. A null string raises
				// ArgumentNullException, which is caught the same way.
				ReturnVal = ( IGoogle2uRow )Rows[ ( int )System.Enum.Parse( typeof( rowIds ), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				// Writes to the Unity console and does not rethrow, so a bad ID does not stop the
				// caller. The message says the text is not an enum member even when the real cause
				// was an out-of-range number or a null. A null argument concatenates as empty
				// text, so the message then starts with the words after it.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			// Returns either the row or null. Nothing is cached, so each call parses the string
			// again.
			return ReturnVal;
		}

		/// <summary>
		/// Typed lookup with no string parsing: the enum value is used directly as the position in
		/// Rows. Every declared rowIds member (0 to 214) has a matching row, because the
		/// constructor adds exactly 215 rows in enum order.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow ReturnVal = null;
			try
			{
				// For example, rowIds.SquadID_LA_T1_001_1_0 is 144, which gives Rows[144], the
				// first LA row. This only returns the intended row while the enum values and the
				// order of the Add calls stay aligned.
				ReturnVal = ( IGoogle2uRow )Rows[ ( int )in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException b )
			{
				// Logs the member name, which C# produces by string concatenation on the enum
				// value, together with the exception text. The method then returns null.
				Debug.LogError( in_RowID + " not found: " + b.Message );
			}
			return ReturnVal;
		}

		/// <summary>
		/// Same lookup as GetGenRow(rowIds) but returns the concrete G2U_SquadRow, so callers can
		/// use its members without a cast.
		/// </summary>
		public G2U_SquadRow GetRow( rowIds in_RowID )
		{
			G2U_SquadRow ReturnVal = null;
			try
			{
				// Casts the enum to int and indexes Rows. For example,
				// rowIds.SquadID_AD_T3_001_1_0 is 72, which gives Rows[72], the first T3 row.
				ReturnVal = Rows[ ( int )in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException b )
			{
				// Reports the missing ID and leaves ReturnVal null, which the method then returns.
				Debug.LogError( in_RowID + " not found: " + b.Message );
			}
			return ReturnVal;
		}

		/// <summary>
		/// String lookup that returns the concrete row type. It handles failures the same way as
		/// GetGenRow(string): any ArgumentException from parsing or indexing is logged and null is
		/// returned. Base rows name their variants by ID string, so following those links goes
		/// through this method.
		/// </summary>
		public G2U_SquadRow GetRow( string in_RowString )
		{
			G2U_SquadRow ReturnVal = null;
			try
			{
				// Example: "SquadID_AD_T1_001_2_3", taken from the 10th argument of the first base
				// row, parses to 3 and gives Rows[3], the Swift variant in the first family.
				ReturnVal = Rows[ ( int )System.Enum.Parse( typeof( rowIds ), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				// Same message as the other string overload. An unknown name, an out-of-range
				// number and a null all end up here.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return ReturnVal;
		}

		/// <summary>
		/// The only way to get the table, because the constructor is private. Every call returns
		/// the same object.
		/// </summary>
		public static G2U_Squad Instance
		{
			get
			{
				// Reading the holder's static field triggers that class's type initializer on
				// first access. The 215-row table is therefore built when Instance is first read,
				// not when the program starts.
				return NestedG2U_Squad.instance;
			}
		}

		/// <summary>
		/// Holds the single instance so that the outer class's other members can be touched without
		/// building the table. The runtime runs a type's initializer only once, so every caller
		/// gets the same object.
		/// </summary>
		private class NestedG2U_Squad
		{
			/// <summary>
			/// Having any explicit static constructor, even an empty one, means C# does not mark
			/// this class beforefieldinit. The field below is then initialized just before the
			/// class's first use instead of at an earlier point the runtime may choose. Removing
			/// this constructor would allow the table to be built earlier than the first read of
			/// Instance.
			/// </summary>
			static NestedG2U_Squad()
			{
			}

			/// <summary>
			/// Calls the private constructor, which is reachable because this class is nested
			/// inside G2U_Squad. Being readonly, the reference cannot be replaced after
			/// initialization, though the public Rows list inside the object can still be changed.
			/// </summary>
			internal static readonly G2U_Squad instance = new G2U_Squad();
		}

	}
}
