/*
 * Builds a fixed in-memory table of unit rows and looks rows up either by a rowIds value or by
 * that value's name as text. The private constructor adds every row to Rows in the same order in
 * which the rowIds members and the rowNames strings are declared, so a member's ordinal is its
 * row's position in the list. Each lookup turns its key into that ordinal and indexes Rows
 * directly. No dictionary and no name comparison is involved. Adding, removing or reordering a
 * row, an enum member or a name without changing the other two silently shifts every later lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
    /// <summary>
    /// Sealed, with a private constructor, so the only instance is the one created by the nested
    /// holder and reached through Instance. It implements IGoogle2uDB. Its lookups come in pairs:
    /// GetRow returns the concrete G2U_UnitRow, and GetGenRow returns the same object typed as
    /// IGoogle2uRow. That assignment compiles without a cast, which shows G2U_UnitRow implements
    /// that interface. All state sits in the two public fields, rowNames and Rows, and neither
    /// field is read-only.
    /// </summary>
    public sealed class G2U_Unit : IGoogle2uDB
    {
        // Singleton with thread safety & lazy loading
        public static G2U_Unit Instance { get { return NestedG2U_Unit.instance; } }
        
        /// <summary>
        /// Element i holds the same text as the first constructor argument of Rows[i] and as the
        /// name of rowIds member i. For example, rowNames[144] is "Unit_LA_T1_001_1_0", the first
        /// row of the LA block. The array is public and writable. Replacing an element changes what
        /// callers read here but does not change how GetRow parses names, because parsing goes
        /// through the rowIds enum and not through this array.
        /// </summary>
        public string[] rowNames = {
            "Unit_AD_T1_001_1_0", "Unit_AD_T1_001_2_1", "Unit_AD_T1_001_2_2", "Unit_AD_T1_001_2_3", "Unit_AD_T1_001_2_4", "Unit_AD_T1_001_2_5", "Unit_AD_T1_002_1_0", "Unit_AD_T1_002_2_1", "Unit_AD_T1_002_2_2", "Unit_AD_T1_002_2_3", "Unit_AD_T1_002_2_4", "Unit_AD_T1_002_2_5", "Unit_AD_T1_003_1_0", "Unit_AD_T1_003_2_1", "Unit_AD_T1_003_2_2", "Unit_AD_T1_003_2_3", "Unit_AD_T1_003_2_4", "Unit_AD_T1_003_2_5", "Unit_AD_T1_004_1_0", "Unit_AD_T1_004_2_1", "Unit_AD_T1_004_2_2", "Unit_AD_T1_004_2_3", "Unit_AD_T1_004_2_4", "Unit_AD_T1_004_2_5", "Unit_AD_T1_005_1_0", "Unit_AD_T1_005_2_1", "Unit_AD_T1_005_2_2", "Unit_AD_T1_005_2_3", "Unit_AD_T1_005_2_4", "Unit_AD_T1_005_2_5", "Unit_AD_T1_006_1_0", "Unit_AD_T1_006_2_1", "Unit_AD_T1_006_2_2", "Unit_AD_T1_006_2_3", "Unit_AD_T1_006_2_4", "Unit_AD_T1_006_2_5", "Unit_AD_T2_001_1_0", "Unit_AD_T2_001_2_1", "Unit_AD_T2_001_2_2", "Unit_AD_T2_001_2_3", "Unit_AD_T2_001_2_4", "Unit_AD_T2_001_2_5", "Unit_AD_T2_002_1_0", "Unit_AD_T2_002_2_1", "Unit_AD_T2_002_2_2", "Unit_AD_T2_002_2_3", "Unit_AD_T2_002_2_4", "Unit_AD_T2_002_2_5", "Unit_AD_T2_003_1_0", "Unit_AD_T2_003_2_1", "Unit_AD_T2_003_2_2", "Unit_AD_T2_003_2_3", "Unit_AD_T2_003_2_4", "Unit_AD_T2_003_2_5", "Unit_AD_T2_004_1_0", "Unit_AD_T2_004_2_1", "Unit_AD_T2_004_2_2", "Unit_AD_T2_004_2_3", "Unit_AD_T2_004_2_4", "Unit_AD_T2_004_2_5", "Unit_AD_T2_005_1_0", "Unit_AD_T2_005_2_1", "Unit_AD_T2_005_2_2", "Unit_AD_T2_005_2_3", "Unit_AD_T2_005_2_4", "Unit_AD_T2_005_2_5", "Unit_AD_T2_006_1_0", "Unit_AD_T2_006_2_1", "Unit_AD_T2_006_2_2", "Unit_AD_T2_006_2_3", "Unit_AD_T2_006_2_4", "Unit_AD_T2_006_2_5", "Unit_AD_T3_001_1_0", "Unit_AD_T3_001_2_1", "Unit_AD_T3_001_2_2", "Unit_AD_T3_001_2_3", "Unit_AD_T3_001_2_4", "Unit_AD_T3_001_2_5", "Unit_AD_T3_002_1_0", "Unit_AD_T3_002_2_1", "Unit_AD_T3_002_2_2", "Unit_AD_T3_002_2_3", "Unit_AD_T3_002_2_4", "Unit_AD_T3_002_2_5", "Unit_AD_T3_003_1_0", "Unit_AD_T3_003_2_1", "Unit_AD_T3_003_2_2", "Unit_AD_T3_003_2_3", "Unit_AD_T3_003_2_4", "Unit_AD_T3_003_2_5", "Unit_AD_T3_004_1_0", "Unit_AD_T3_004_2_1", "Unit_AD_T3_004_2_2", "Unit_AD_T3_004_2_3", "Unit_AD_T3_004_2_4", "Unit_AD_T3_004_2_5", "Unit_AD_T3_005_1_0", "Unit_AD_T3_005_2_1", "Unit_AD_T3_005_2_2", "Unit_AD_T3_005_2_3", "Unit_AD_T3_005_2_4", "Unit_AD_T3_005_2_5", "Unit_AD_T3_006_1_0", "Unit_AD_T3_006_2_1", "Unit_AD_T3_006_2_2", "Unit_AD_T3_006_2_3", "Unit_AD_T3_006_2_4", "Unit_AD_T3_006_2_5", "Unit_AD_T4_001_1_0", "Unit_AD_T4_001_2_1", "Unit_AD_T4_001_2_2", "Unit_AD_T4_001_2_3", "Unit_AD_T4_001_2_4", "Unit_AD_T4_001_2_5", "Unit_AD_T4_002_1_0", "Unit_AD_T4_002_2_1", "Unit_AD_T4_002_2_2", "Unit_AD_T4_002_2_3", "Unit_AD_T4_002_2_4", "Unit_AD_T4_002_2_5", "Unit_AD_T4_003_1_0", "Unit_AD_T4_003_2_1", "Unit_AD_T4_003_2_2", "Unit_AD_T4_003_2_3", "Unit_AD_T4_003_2_4", "Unit_AD_T4_003_2_5", "Unit_AD_T4_004_1_0", "Unit_AD_T4_004_2_1", "Unit_AD_T4_004_2_2", "Unit_AD_T4_004_2_3", "Unit_AD_T4_004_2_4", "Unit_AD_T4_004_2_5", "Unit_AD_T4_005_1_0", "Unit_AD_T4_005_2_1", "Unit_AD_T4_005_2_2", "Unit_AD_T4_005_2_3", "Unit_AD_T4_005_2_4", "Unit_AD_T4_005_2_5", "Unit_AD_T4_006_1_0", "Unit_AD_T4_006_2_1", "Unit_AD_T4_006_2_2", "Unit_AD_T4_006_2_3", "Unit_AD_T4_006_2_4", "Unit_AD_T4_006_2_5", "Unit_LA_T1_001_1_0", "Unit_LA_T1_001_1_1", "Unit_LA_T1_001_1_2", "Unit_LA_T1_002_1_0", "Unit_LA_T1_002_1_1", "Unit_LA_T1_002_1_2", "Unit_LA_T1_003_1_0", "Unit_LA_T1_003_1_1", "Unit_LA_T1_003_1_2", "Unit_LA_T1_004_1_0", "Unit_LA_T1_004_1_1", "Unit_LA_T1_004_1_2", "Unit_LA_T1_005_1_0", "Unit_LA_T1_005_1_1", "Unit_LA_T1_005_1_2", "Unit_LA_T1_011_1_0", "Unit_LA_T1_011_1_1", "Unit_LA_T1_011_1_2", "Unit_LA_T1_012_1_0", "Unit_LA_T1_012_1_1", "Unit_LA_T1_012_1_2", "Unit_LA_T1_013_1_0", "Unit_LA_T1_013_1_1", "Unit_LA_T1_013_1_2", "Unit_LA_T1_014_1_0", "Unit_LA_T1_014_1_1", "Unit_LA_T1_014_1_2", "Unit_LA_T1_015_1_0", "Unit_LA_T1_015_1_1", "Unit_LA_T1_015_1_2", "Unit_LA_T2_016_1_0", "Unit_LA_T2_017_1_0", "Unit_LA_T2_018_1_0", "Unit_LA_T3_019_1_0", "Unit_LA_T3_020_1_0", "Unit_LA_T1_021_1_0", "Unit_LA_T1_021_1_1", "Unit_LA_T1_021_1_2", "Unit_LA_T1_022_1_0", "Unit_LA_T1_022_1_1", "Unit_LA_T1_022_1_2", "Unit_LA_T1_023_1_0", "Unit_LA_T1_023_1_1", "Unit_LA_T1_023_1_2", "Unit_LA_T1_024_1_0", "Unit_LA_T1_024_1_1", "Unit_LA_T1_024_1_2", "Unit_LA_T1_025_1_0", "Unit_LA_T2_026_1_0", "Unit_LA_T2_027_1_0", "Unit_LA_T2_028_1_0", "Unit_LA_T3_029_1_0", "Unit_LA_T3_030_1_0", "Unit_LA_T1_031_1_0", "Unit_LA_T1_031_1_1", "Unit_LA_T1_031_1_2", "Unit_LA_T1_032_1_0", "Unit_LA_T1_032_1_1", "Unit_LA_T1_032_1_2", "Unit_LA_T1_033_1_0", "Unit_LA_T1_033_1_1", "Unit_LA_T1_033_1_2", "Unit_LA_T1_034_1_0", "Unit_LA_T1_034_1_1", "Unit_LA_T1_034_1_2", "Unit_LA_T1_035_1_0", "Unit_LA_T2_036_1_0", "Unit_LA_T2_037_1_0", "Unit_LA_T2_038_1_0", "Unit_LA_T3_039_1_0", "Unit_LA_T3_040_1_0"
        };
        
        /// <summary>
        /// Filled once by the constructor and then indexed by enum ordinal in all four lookup
        /// methods. The list is public and mutable. If code calls Add, Insert, Remove or Sort on
        /// it, the position-equals-ordinal rule breaks, and GetRow starts returning the wrong row
        /// without raising any error. Appending after the last row does not disturb earlier
        /// lookups, but no enum member reaches an appended row.
        /// </summary>
        public List<G2U_UnitRow> Rows = new List<G2U_UnitRow>();
        
        /// <summary>
        /// No member is given an explicit value, so C# numbers the members 0, 1, 2 and so on in
        /// declaration order. Those numbers are exactly the list positions that the lookups cast to
        /// int. Because the enum is a nested public type, callers write it as G2U_Unit.rowIds.
        /// </summary>
        public enum rowIds
        {
            /// <summary>
            /// Names must stay valid C# identifiers, which is why they use only letters, digits and
            /// underscores. The first member, Unit_AD_T1_001_1_0, has ordinal 0. Unit_LA_T1_001_1_0
            /// has ordinal 144, and the last member, Unit_LA_T3_040_1_0, has ordinal 214. Inserting
            /// a member anywhere except the end renumbers every member after it.
            /// </summary>
            Unit_AD_T1_001_1_0, Unit_AD_T1_001_2_1, Unit_AD_T1_001_2_2, Unit_AD_T1_001_2_3, Unit_AD_T1_001_2_4, Unit_AD_T1_001_2_5, Unit_AD_T1_002_1_0, Unit_AD_T1_002_2_1, Unit_AD_T1_002_2_2, Unit_AD_T1_002_2_3, Unit_AD_T1_002_2_4, Unit_AD_T1_002_2_5, Unit_AD_T1_003_1_0, Unit_AD_T1_003_2_1, Unit_AD_T1_003_2_2, Unit_AD_T1_003_2_3, Unit_AD_T1_003_2_4, Unit_AD_T1_003_2_5, Unit_AD_T1_004_1_0, Unit_AD_T1_004_2_1, Unit_AD_T1_004_2_2, Unit_AD_T1_004_2_3, Unit_AD_T1_004_2_4, Unit_AD_T1_004_2_5, Unit_AD_T1_005_1_0, Unit_AD_T1_005_2_1, Unit_AD_T1_005_2_2, Unit_AD_T1_005_2_3, Unit_AD_T1_005_2_4, Unit_AD_T1_005_2_5, Unit_AD_T1_006_1_0, Unit_AD_T1_006_2_1, Unit_AD_T1_006_2_2, Unit_AD_T1_006_2_3, Unit_AD_T1_006_2_4, Unit_AD_T1_006_2_5, Unit_AD_T2_001_1_0, Unit_AD_T2_001_2_1, Unit_AD_T2_001_2_2, Unit_AD_T2_001_2_3, Unit_AD_T2_001_2_4, Unit_AD_T2_001_2_5, Unit_AD_T2_002_1_0, Unit_AD_T2_002_2_1, Unit_AD_T2_002_2_2, Unit_AD_T2_002_2_3, Unit_AD_T2_002_2_4, Unit_AD_T2_002_2_5, Unit_AD_T2_003_1_0, Unit_AD_T2_003_2_1, Unit_AD_T2_003_2_2, Unit_AD_T2_003_2_3, Unit_AD_T2_003_2_4, Unit_AD_T2_003_2_5, Unit_AD_T2_004_1_0, Unit_AD_T2_004_2_1, Unit_AD_T2_004_2_2, Unit_AD_T2_004_2_3, Unit_AD_T2_004_2_4, Unit_AD_T2_004_2_5, Unit_AD_T2_005_1_0, Unit_AD_T2_005_2_1, Unit_AD_T2_005_2_2, Unit_AD_T2_005_2_3, Unit_AD_T2_005_2_4, Unit_AD_T2_005_2_5, Unit_AD_T2_006_1_0, Unit_AD_T2_006_2_1, Unit_AD_T2_006_2_2, Unit_AD_T2_006_2_3, Unit_AD_T2_006_2_4, Unit_AD_T2_006_2_5, Unit_AD_T3_001_1_0, Unit_AD_T3_001_2_1, Unit_AD_T3_001_2_2, Unit_AD_T3_001_2_3, Unit_AD_T3_001_2_4, Unit_AD_T3_001_2_5, Unit_AD_T3_002_1_0, Unit_AD_T3_002_2_1, Unit_AD_T3_002_2_2, Unit_AD_T3_002_2_3, Unit_AD_T3_002_2_4, Unit_AD_T3_002_2_5, Unit_AD_T3_003_1_0, Unit_AD_T3_003_2_1, Unit_AD_T3_003_2_2, Unit_AD_T3_003_2_3, Unit_AD_T3_003_2_4, Unit_AD_T3_003_2_5, Unit_AD_T3_004_1_0, Unit_AD_T3_004_2_1, Unit_AD_T3_004_2_2, Unit_AD_T3_004_2_3, Unit_AD_T3_004_2_4, Unit_AD_T3_004_2_5, Unit_AD_T3_005_1_0, Unit_AD_T3_005_2_1, Unit_AD_T3_005_2_2, Unit_AD_T3_005_2_3, Unit_AD_T3_005_2_4, Unit_AD_T3_005_2_5, Unit_AD_T3_006_1_0, Unit_AD_T3_006_2_1, Unit_AD_T3_006_2_2, Unit_AD_T3_006_2_3, Unit_AD_T3_006_2_4, Unit_AD_T3_006_2_5, Unit_AD_T4_001_1_0, Unit_AD_T4_001_2_1, Unit_AD_T4_001_2_2, Unit_AD_T4_001_2_3, Unit_AD_T4_001_2_4, Unit_AD_T4_001_2_5, Unit_AD_T4_002_1_0, Unit_AD_T4_002_2_1, Unit_AD_T4_002_2_2, Unit_AD_T4_002_2_3, Unit_AD_T4_002_2_4, Unit_AD_T4_002_2_5, Unit_AD_T4_003_1_0, Unit_AD_T4_003_2_1, Unit_AD_T4_003_2_2, Unit_AD_T4_003_2_3, Unit_AD_T4_003_2_4, Unit_AD_T4_003_2_5, Unit_AD_T4_004_1_0, Unit_AD_T4_004_2_1, Unit_AD_T4_004_2_2, Unit_AD_T4_004_2_3, Unit_AD_T4_004_2_4, Unit_AD_T4_004_2_5, Unit_AD_T4_005_1_0, Unit_AD_T4_005_2_1, Unit_AD_T4_005_2_2, Unit_AD_T4_005_2_3, Unit_AD_T4_005_2_4, Unit_AD_T4_005_2_5, Unit_AD_T4_006_1_0, Unit_AD_T4_006_2_1, Unit_AD_T4_006_2_2, Unit_AD_T4_006_2_3, Unit_AD_T4_006_2_4, Unit_AD_T4_006_2_5, Unit_LA_T1_001_1_0, Unit_LA_T1_001_1_1, Unit_LA_T1_001_1_2, Unit_LA_T1_002_1_0, Unit_LA_T1_002_1_1, Unit_LA_T1_002_1_2, Unit_LA_T1_003_1_0, Unit_LA_T1_003_1_1, Unit_LA_T1_003_1_2, Unit_LA_T1_004_1_0, Unit_LA_T1_004_1_1, Unit_LA_T1_004_1_2, Unit_LA_T1_005_1_0, Unit_LA_T1_005_1_1, Unit_LA_T1_005_1_2, Unit_LA_T1_011_1_0, Unit_LA_T1_011_1_1, Unit_LA_T1_011_1_2, Unit_LA_T1_012_1_0, Unit_LA_T1_012_1_1, Unit_LA_T1_012_1_2, Unit_LA_T1_013_1_0, Unit_LA_T1_013_1_1, Unit_LA_T1_013_1_2, Unit_LA_T1_014_1_0, Unit_LA_T1_014_1_1, Unit_LA_T1_014_1_2, Unit_LA_T1_015_1_0, Unit_LA_T1_015_1_1, Unit_LA_T1_015_1_2, Unit_LA_T2_016_1_0, Unit_LA_T2_017_1_0, Unit_LA_T2_018_1_0, Unit_LA_T3_019_1_0, Unit_LA_T3_020_1_0, Unit_LA_T1_021_1_0, Unit_LA_T1_021_1_1, Unit_LA_T1_021_1_2, Unit_LA_T1_022_1_0, Unit_LA_T1_022_1_1, Unit_LA_T1_022_1_2, Unit_LA_T1_023_1_0, Unit_LA_T1_023_1_1, Unit_LA_T1_023_1_2, Unit_LA_T1_024_1_0, Unit_LA_T1_024_1_1, Unit_LA_T1_024_1_2, Unit_LA_T1_025_1_0, Unit_LA_T2_026_1_0, Unit_LA_T2_027_1_0, Unit_LA_T2_028_1_0, Unit_LA_T3_029_1_0, Unit_LA_T3_030_1_0, Unit_LA_T1_031_1_0, Unit_LA_T1_031_1_1, Unit_LA_T1_031_1_2, Unit_LA_T1_032_1_0, Unit_LA_T1_032_1_1, Unit_LA_T1_032_1_2, Unit_LA_T1_033_1_0, Unit_LA_T1_033_1_1, Unit_LA_T1_033_1_2, Unit_LA_T1_034_1_0, Unit_LA_T1_034_1_1, Unit_LA_T1_034_1_2, Unit_LA_T1_035_1_0, Unit_LA_T2_036_1_0, Unit_LA_T2_037_1_0, Unit_LA_T2_038_1_0, Unit_LA_T3_039_1_0, Unit_LA_T3_040_1_0
        }
        
        /// <summary>
        /// Holder type for lazy creation. The CLR runs a static constructor exactly once, under its
        /// own lock, and runs it only when the type is first touched. Reading Instance touches
        /// NestedG2U_Unit, so the 215-row table is built on first use and not when G2U_Unit itself
        /// is loaded. Concurrent first readers all see the same fully built instance.
        /// </summary>
        class NestedG2U_Unit
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit.
            static NestedG2U_Unit()
            {
            }

            /// <summary>
            /// The only call to the private constructor. Because the field is readonly, the
            /// reference cannot be swapped later. The contents of its Rows list can still change.
            /// </summary>
            internal static readonly G2U_Unit instance = new G2U_Unit();
        }

        /// <summary>
        /// Runs once, through the nested holder. It appends one G2U_UnitRow per line, in the order
        /// the rowIds members are declared, so Rows[0] through Rows[214] line up with ordinals 0
        /// through 214. Every constructor argument is passed as text, including numeric-looking
        /// values such as "0.5" and "2.5". How those strings are read is left to G2U_UnitRow.
        /// </summary>
        private G2U_Unit()
        {
            // Index 0 starts the AD block. In this block each three-digit unit number gets six
            // consecutive rows: one ending in _1_0 with "1" as the sixth argument, then _2_1
            // through _2_5 with "2". The second argument repeats the T digit of the id, and the
            // fifth repeats its two-letter code.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_1_0", "1", "Skeleton", "Militia", "AD", "1", "medium", "1", "1", "50", "0", "5", "4", ""));
            // Index 1. This row differs from the base row above in only two values: the tenth
            // argument is "75" instead of "50", and the eleventh is "2" instead of "0". The other
            // variants of this unit keep the base tenth value of "50".
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_2_1", "1", "Tough Skeleton", "Militia", "AD", "2", "medium", "1", "1", "75", "2", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_2_2", "1", "Deadly Skeleton", "Militia", "AD", "2", "medium", "1", "1", "50", "0", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_2_3", "1", "Swift Skeleton", "Militia", "AD", "2", "medium", "1", "1", "50", "0", "5", "5", "Evasion"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_2_4", "1", "Budget Skeleton", "Militia", "AD", "2", "medium", "1", "1", "50", "0", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_001_2_5", "1", "Sneaky Skeleton", "Militia", "AD", "2", "medium", "1", "1", "50", "0", "5", "4", "Stealth: Can't be targeted when not attacking"));
            // Index 6 starts the second unit of AD tier 1. Its base tenth value is "250", and its
            // thirteenth argument, "2.5", is the first fractional value in the table.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_1_0", "1", "Soldier", "Swordsman", "AD", "1", "medium", "1", "3", "250", "2", "5", "2.5", ""));
            // The tenth value is 375, which is 1.5 × 250 from the base row at index 6. The same
            // 1.5 ratio appears in several other "Tough", "Fortifying", "Master" and "Infiltrator"
            // rows, for example 1000 → 1500, 180 → 270, 750 → 1125 and 300 → 450.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_2_1", "1", "Tough Soldier", "Swordsman", "AD", "2", "medium", "1", "3", "375", "2", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_2_2", "1", "Deadly Soldier", "Swordsman", "AD", "2", "medium", "1", "3", "250", "2", "5", "2.5", ""));
            // The last argument holds free text that pairs a short label with an explanation after
            // a colon. Later rows often repeat just the label, as the "Iron Skin" row at index 19
            // does.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_2_3", "1", "Armored Soldier", "Swordsman", "AD", "2", "medium", "1", "3", "250", "4", "5", "2.5", "Iron Skin: Gain increased armor as its health is decreased"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_2_4", "1", "Resourceful Soldier", "Swordsman", "AD", "2", "medium", "1", "3", "250", "2", "5", "2.5", "Overdraw 1 Card"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_002_2_5", "1", "Brutal Soldier", "Swordsman", "AD", "2", "medium", "1", "3", "250", "2", "5", "2.5", "Armor Breaker: Attacks temporarily decrease the target's armor"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_1_0", "1", "Fletcher", "Archer", "AD", "1", "medium", "1", "2", "70", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_2_1", "1", "Deadly Fletcher", "Archer", "AD", "2", "medium", "1", "2", "70", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_2_2", "1", "Vigilant Fletcher", "Archer", "AD", "2", "medium", "1", "2", "70", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_2_3", "1", "Swift Fletcher", "Archer", "AD", "2", "medium", "1", "2", "70", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_2_4", "1", "Poisonous Fletcher", "Archer", "AD", "2", "medium", "1", "2", "70", "0", "10", "3", "Poison Attack: Attacks apply poison on the target which deal additional damage over time"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_003_2_5", "1", "Explosive Fletcher", "Archer", "AD", "2", "medium", "1", "2", "70", "0", "10", "3", ""));
            // Index 18. This is the first row whose seventh argument is "large" instead of
            // "medium". The seventh argument takes only "small", "medium", "large" or "cavalry"
            // across the table.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_1_0", "1", "Brute", "Pikeman", "AD", "1", "large", "2", "12", "1000", "2", "5", "2", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_2_1", "1", "Armored Brute", "Pikeman", "AD", "2", "large", "2", "12", "1000", "4", "5", "2", "Iron Skin"));
            // Index 20. The tenth value is 1500, which is 1.5 × the base 1000 at index 18. In this
            // row, the description text is a full sentence and not a label.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_2_2", "1", "Fortifying Brute", "Pikeman", "AD", "2", "large", "2", "12", "1500", "2", "5", "2", "Give all Squads in your hand +50% HP"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_2_3", "1", "Brutal Brute", "Pikeman", "AD", "2", "large", "2", "12", "1000", "2", "5", "2", "Armor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_2_4", "1", "Raging Brute", "Pikeman", "AD", "2", "large", "2", "12", "1000", "2", "5", "2", "Enrage"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_004_2_5", "1", "Battlecry Brute", "Pikeman", "AD", "2", "large", "2", "12", "1000", "2", "5", "2", "Give all Squads in your hand +25% Attack"));
            // Index 24. This is the first "small" row, and the eighth argument is "0.5", so that
            // column holds fractional text as well as whole numbers.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_1_0", "1", "Demon Fiend", "Horde", "AD", "1", "small", "0.5", "1", "40", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_2_1", "1", "Nimble Demon Fiend", "Horde", "AD", "2", "small", "0.5", "1", "40", "0", "5", "6", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_2_2", "1", "Horde Demon Fiend", "Horde", "AD", "2", "small", "0.5", "1", "40", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_2_3", "1", "Budget Demon Fiend", "Horde", "AD", "2", "small", "0.5", "1", "40", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_2_4", "1", "Poisonous Demon Fiend", "Horde", "AD", "2", "small", "0.5", "1", "40", "0", "5", "5", "Poison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_005_2_5", "1", "Unstable Demon Fiend", "Horde", "AD", "2", "small", "0.5", "1", "40", "0", "5", "5", "Explosive Finish"));
            // Index 30, the last AD tier-1 unit. Its six rows end at index 35, just before tier 2
            // begins.
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_1_0", "1", "Demon Mage", "Mage", "AD", "1", "medium", "2", "6", "200", "0", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_2_1", "1", "Adept Demon Mage", "Mage", "AD", "2", "medium", "2", "6", "200", "0", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_2_2", "1", "Pyromaniac Demon Mage", "Mage", "AD", "2", "medium", "2", "6", "200", "0", "10", "2.5", "Burning Attack"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_2_3", "1", "Brutal Demon Mage", "Mage", "AD", "2", "medium", "2", "6", "200", "0", "10", "2.5", "Armor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_2_4", "1", "Inspiring Demon Mage", "Mage", "AD", "2", "medium", "2", "6", "200", "0", "10", "2.5", "Cards in your hand costs 10 less Mana"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T1_006_2_5", "1", "Master Demon Mage", "Mage", "AD", "2", "medium", "2", "6", "300", "0", "10", "3", "Exhaust"));
            // Index 36 starts AD tier 2, where the second argument becomes "2". From here on, even
            // base rows carry a description, and some descriptions embed "\n" to place two labels
            // on separate lines.
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_1_0", "2", "Grunt", "Warrior", "AD", "1", "large", "1", "5", "350", "1", "5", "3", "Enrage: gain increased move speed and attack speed when hp gets low"));
            // The "\n" escape puts a real newline character inside the string, so this description
            // is two lines of text. Other rows, such as index 47 and index 65, join labels with ",
            // " instead, so code that splits the text must handle both separators.
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_2_1", "2", "Tough Grunt", "Warrior", "AD", "2", "large", "1", "5", "475", "3", "5", "3", "Enrage\nRegeneration"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_2_2", "2", "Deadly Grunt", "Warrior", "AD", "2", "large", "1", "5", "350", "3", "5", "3", "Enrage"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_2_3", "2", "Armored Grunt", "Warrior", "AD", "2", "large", "1", "5", "350", "5", "5", "3", "Enrage\nIron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_2_4", "2", "Battlecry Grunt", "Warrior", "AD", "2", "large", "1", "5", "350", "3", "5", "3", "Enrage\nBattlecry"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_001_2_5", "2", "Brutal Grunt", "Warrior", "AD", "2", "large", "1", "5", "350", "3", "5", "3", "Enrage\nArmor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_1_0", "2", "Axethrower", "Crossbowman", "AD", "1", "medium", "1", "3", "180", "2", "10", "3.5", "Heavy Impact: Attack decreases the target's armor and move speed temporarily"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_2_1", "2", "Deadly Axethrower", "Crossbowman", "AD", "2", "medium", "1", "3", "180", "2", "10", "3.5", "Heavy Impact"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_2_2", "2", "Brutal Axethrower", "Crossbowman", "AD", "2", "medium", "1", "3", "180", "2", "10", "3.5", "Brutal Impact: Increases the armor reduction effect"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_2_3", "2", "Raging Axethrower", "Crossbowman", "AD", "2", "medium", "1", "3", "180", "2", "10", "3.5", "Heavy Impact\nEnrage"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_2_4", "2", "Swift Axethrower", "Crossbowman", "AD", "2", "medium", "1", "3", "180", "2", "10", "4", "Heavy Impact"));
            // Index 47. The tenth value rises from 180 to 270 (1.5 ×), and the thirteenth rises
            // from "3.5" to "4". The labels are comma-joined, unlike the newline-joined labels at
            // index 45.
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_002_2_5", "2", "Master Axethrower", "Crossbowman", "AD", "2", "medium", "1", "3", "270", "3", "10", "4", "Heavy Impact, Exhaust"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_1_0", "2", "Gladiator", "Defender", "AD", "1", "large", "3", "10", "750", "3", "5", "2", "Fortify: Give all Squads in your hand +50% HP"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_2_1", "2", "Armored Gladiator", "Defender", "AD", "2", "large", "3", "10", "750", "5", "5", "2", "Fortify\nIron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_2_2", "2", "Tough Gladiator", "Defender", "AD", "2", "large", "3", "10", "1125", "3", "5", "2", "Fortify\nRegeneration"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_2_3", "2", "Battlecry Gladiator", "Defender", "AD", "2", "large", "3", "10", "750", "3", "5", "2", "Fortify\nBattlecry"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_2_4", "2", "Intimidating Gladiator", "Defender", "AD", "2", "large", "3", "10", "750", "3", "5", "2", "Fortify\nIntimidating Aura: Decreases nearby enemies' Attack Power and Attack Speed"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_003_2_5", "2", "Inciting Gladiator", "Defender", "AD", "2", "large", "3", "10", "750", "3", "5", "2", "Fortify\nInciting Aura: Increase nearby allies' Attack Power and Attack Speed"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_1_0", "2", "Demonblade", "Rogue", "AD", "1", "medium", "1", "2", "120", "2", "5", "4", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_2_1", "2", "Deadly Demonblade", "Rogue", "AD", "2", "medium", "1", "2", "120", "2", "5", "4", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_2_2", "2", "Swift Demonblade", "Rogue", "AD", "2", "medium", "1", "2", "120", "2", "5", "4.5", "Stealth\nEvasion: 25% chance to evade incoming attack"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_2_3", "2", "Lethal Demonblade", "Rogue", "AD", "2", "medium", "1", "2", "120", "2", "5", "4", "Stealth\nAmbush: Deals increased damage while stealthed"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_2_4", "2", "Poisonous Demonblade", "Rogue", "AD", "2", "medium", "1", "2", "120", "2", "5", "4", "Stealth\nPoison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_004_2_5", "2", "Resourceful Demonblade", "Rogue", "AD", "2", "medium", "1", "2", "120", "2", "5", "4.5", "Stealth\nOverdraw 1 Card"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_1_0", "2", "Plague Doctor", "Priest", "AD", "1", "medium", "2", "4", "200", "0", "10", "3", "Plague: attacks create an area which heals allies and damages enemies"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_2_1", "2", "Vigilant Plague Doctor", "Priest", "AD", "2", "medium", "2", "4", "200", "1", "10", "3", "Plague"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_2_2", "2", "Cursing Plague Doctor", "Priest", "AD", "2", "medium", "2", "4", "200", "1", "10", "3", "Cursing Plague: Plague also decreases the Attack and Attack Speed of affected enemies"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_2_3", "2", "Invigorating Plague Doctor", "Priest", "AD", "2", "medium", "2", "4", "200", "1", "10", "3", "Invigorating Plague: Increases amount healed to allies"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_2_4", "2", "Brutal Plague Doctor", "Priest", "AD", "2", "medium", "2", "4", "200", "1", "10", "3", "Corrosive Plague: Plague also decreases the Armor of affected enemies"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_005_2_5", "2", "Fortifying Plague Doctor", "Priest", "AD", "2", "medium", "2", "4", "200", "1", "10", "3", "Plague, Fortify"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_1_0", "2", "Bomber", "Demolition", "AD", "1", "medium", "2", "6", "250", "3", "5", "3.5", "Explosive Finish: self destructs on attack or death, dealing damage in an area around it"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_2_1", "2", "Infiltrator Bomber", "Demolition", "AD", "2", "medium", "2", "6", "375", "4", "5", "4", "Explosive Finish"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_2_2", "2", "Swift Bomber", "Demolition", "AD", "2", "medium", "2", "6", "250", "4", "5", "5", "Explosive Finish, Evasion"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_2_3", "2", "Skillful Bomber", "Demolition", "AD", "2", "medium", "2", "6", "250", "4", "5", "3.5", "Explosive Finish"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_2_4", "2", "Pyromaniac Bomber", "Demolition", "AD", "2", "medium", "2", "6", "250", "4", "5", "3.5", "Explosive Finish"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T2_006_2_5", "2", "Master Bomber", "Demolition", "AD", "2", "medium", "2", "6", "375", "4", "5", "4", "Explosive Finish"));
            // Index 72 starts AD tier 3, with "3" as the second argument. This is also the first
            // row whose seventh argument is "cavalry".
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_1_0", "3", "Ruff Rider", "Raider", "AD", "1", "cavalry", "2", "4", "300", "3", "5", "4", "Charge: if hasn't attacked for a while, gain increased move speed and increased damage on next attack"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_2_1", "3", "Brutal Ruff Rider", "Raider", "AD", "2", "cavalry", "2", "4", "300", "3", "5", "4", "Charge, Armor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_2_2", "3", "Deadly Ruff Rider", "Raider", "AD", "2", "cavalry", "2", "4", "300", "3", "5", "4", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_2_3", "3", "Hasty Ruff Rider", "Raider", "AD", "2", "cavalry", "2", "4", "300", "3", "5", "4", "Charge, Haste"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_2_4", "3", "Quick Ruff Rider", "Raider", "AD", "2", "cavalry", "2", "4", "300", "3", "5", "4", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_001_2_5", "3", "Resourceful Ruff Rider", "Raider", "AD", "2", "cavalry", "2", "4", "300", "3", "5", "4", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_1_0", "3", "Blunderbuss", "Musketeer", "AD", "1", "medium", "1", "3", "250", "2", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_2_1", "3", "Deadly Blunderbuss", "Musketeer", "AD", "2", "medium", "1", "3", "250", "2", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_2_2", "3", "Swift Blunderbuss", "Musketeer", "AD", "2", "medium", "1", "3", "250", "2", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_2_3", "3", "Vigilant Blunderbuss", "Musketeer", "AD", "2", "medium", "1", "3", "250", "2", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_2_4", "3", "Budget Blunderbuss", "Musketeer", "AD", "2", "medium", "1", "3", "250", "2", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_002_2_5", "3", "Brutal Blunderbuss", "Musketeer", "AD", "2", "medium", "1", "3", "250", "2", "10", "3", ""));
            // Index 84. The tenth value "2000" is the largest in the AD block, and all five
            // variants that follow repeat it unchanged.
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_1_0", "3", "Death Knight", "Knight Cavalry", "AD", "1", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death: every x seconds, provokes all nearby enemies to attack it"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_2_1", "3", "Fortifying Death Knight", "Knight Cavalry", "AD", "2", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_2_2", "3", "Savage Death Knight", "Knight Cavalry", "AD", "2", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_2_3", "3", "Armored Death Knight", "Knight Cavalry", "AD", "2", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_2_4", "3", "Inspiring Death Knight", "Knight Cavalry", "AD", "2", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_003_2_5", "3", "Charging Death Knight", "Knight Cavalry", "AD", "2", "cavalry", "4", "12", "2000", "5", "5", "3", "Call of Death"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_1_0", "3", "Demonic Imp", "Mage Horde", "AD", "1", "small", "1", "1", "100", "0", "10", "4", "final burn: explodes on death, dealing damage in a small area"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_2_1", "3", "Horde Demonic Imp", "Mage Horde", "AD", "2", "small", "1", "1", "100", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_2_2", "3", "Inspiring Demonic Imp", "Mage Horde", "AD", "2", "small", "1", "1", "100", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_2_3", "3", "Spellseeker Demonic Imp", "Mage Horde", "AD", "2", "small", "1", "1", "100", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_2_4", "3", "Budget Demonic Imp", "Mage Horde", "AD", "2", "small", "1", "1", "100", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_004_2_5", "3", "Nimble Demonic Imp", "Mage Horde", "AD", "2", "small", "1", "1", "100", "0", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_1_0", "3", "Shadow Mage", "Wizard", "AD", "1", "medium", "2", "6", "300", "3", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_2_1", "3", "Adroit Shadow Mage", "Wizard", "AD", "2", "medium", "2", "6", "300", "3", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_2_2", "3", "Conjurer Shadow Mage", "Wizard", "AD", "2", "medium", "2", "6", "300", "3", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_2_3", "3", "Deadly Shadow Mage", "Wizard", "AD", "2", "medium", "2", "6", "300", "3", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_2_4", "3", "Adept Shadow Mage", "Wizard", "AD", "2", "medium", "2", "6", "300", "3", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_005_2_5", "3", "Master Shadow Mage", "Wizard", "AD", "2", "medium", "2", "6", "450", "5", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_1_0", "3", "Flagbearer", "Initiator", "AD", "1", "large", "5", "12", "500", "5", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_2_1", "3", "Fortifying Flagbearer", "Initiator", "AD", "2", "large", "5", "12", "500", "5", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_2_2", "3", "Resourceful Flagbearer", "Initiator", "AD", "2", "large", "5", "12", "500", "5", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_2_3", "3", "Battlecry Flagbearer", "Initiator", "AD", "2", "large", "5", "12", "500", "5", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_2_4", "3", "Hasty Flagbearer", "Initiator", "AD", "2", "large", "5", "12", "500", "5", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T3_006_2_5", "3", "Inspiring Flagbearer", "Initiator", "AD", "2", "large", "5", "12", "500", "5", "10", "2.5", ""));
            // Index 108 starts AD tier 4. Each unit still has six rows, so the AD block ends at
            // index 143 after 4 tiers × 6 units × 6 rows = 144 rows.
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_1_0", "4", "Berserker", "Berserker", "AD", "1", "large", "2", "5", "500", "3", "5", "3", "Enrage"));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_2_1", "4", "Brutal Berserker", "Berserker", "AD", "2", "large", "2", "5", "500", "3", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_2_2", "4", "Armored Berserker", "Berserker", "AD", "2", "large", "2", "5", "500", "3", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_2_3", "4", "Battlecry Berserker", "Berserker", "AD", "2", "large", "2", "5", "500", "3", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_2_4", "4", "Hasty Berserker", "Berserker", "AD", "2", "large", "2", "5", "500", "3", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_001_2_5", "4", "Master Berserker", "Berserker", "AD", "2", "large", "2", "5", "500", "3", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_1_0", "4", "Dark Ranger", "Ranger", "AD", "1", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_2_1", "4", "Swift Dark Ranger", "Ranger", "AD", "2", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_2_2", "4", "Deadly Dark Ranger", "Ranger", "AD", "2", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_2_3", "4", "Vigilant Dark Ranger", "Ranger", "AD", "2", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_2_4", "4", "Resourceful Dark Ranger", "Ranger", "AD", "2", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_002_2_5", "4", "Master Dark Ranger", "Ranger", "AD", "2", "medium", "1", "4", "200", "1", "10", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_1_0", "4", "Shadow Stalker", "Assassin", "AD", "1", "medium", "1", "3", "180", "3", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_2_1", "4", "Deadly Shadow Stalker", "Assassin", "AD", "2", "medium", "1", "3", "180", "3", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_2_2", "4", "Swift Shadow Stalker", "Assassin", "AD", "2", "medium", "1", "3", "180", "3", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_2_3", "4", "Resourceful Shadow Stalker", "Assassin", "AD", "2", "medium", "1", "3", "180", "3", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_2_4", "4", "Skillful Shadow Stalker", "Assassin", "AD", "2", "medium", "1", "3", "180", "3", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_003_2_5", "4", "Master Shadow Stalker", "Assassin", "AD", "2", "medium", "1", "3", "180", "3", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_1_0", "4", "Warlock", "Sorcerer", "AD", "1", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_2_1", "4", "Quickcasting Warlock", "Sorcerer", "AD", "2", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_2_2", "4", "Resourceful Warlock", "Sorcerer", "AD", "2", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_2_3", "4", "Inspiring Warlock", "Sorcerer", "AD", "2", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_2_4", "4", "Vigilant Warlock", "Sorcerer", "AD", "2", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_004_2_5", "4", "Master Warlock", "Sorcerer", "AD", "2", "medium", "2", "12", "500", "2", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_1_0", "4", "Shadow Golem", "Giant", "AD", "1", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_2_1", "4", "Tough Shadow Golem", "Giant", "AD", "2", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_2_2", "4", "Deadly Shadow Golem", "Giant", "AD", "2", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_2_3", "4", "Armored Shadow Golem", "Giant", "AD", "2", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_2_4", "4", "Raging Shadow Golem", "Giant", "AD", "2", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_005_2_5", "4", "Unstable Shadow Golem", "Giant", "AD", "2", "large", "5", "14", "1500", "5", "5", "2.5", ""));
            // Index 138. These six rows, indices 138 to 143, are the last of the AD block.
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_1_0", "4", "Demon Marksman", "Sniper", "AD", "1", "medium", "0", "14", "0", "0", "0", "0", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_2_1", "4", "Deadly Demon Marksman", "Sniper", "AD", "2", "medium", "0", "14", "0", "0", "0", "0", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_2_2", "4", "Vigilant Demon Marksman", "Sniper", "AD", "2", "medium", "0", "14", "0", "0", "0", "0", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_2_3", "4", "Explosive Demon Marksman", "Sniper", "AD", "2", "medium", "0", "14", "0", "0", "0", "0", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_2_4", "4", "Swift Demon Marksman", "Sniper", "AD", "2", "medium", "0", "14", "0", "0", "0", "0", ""));
            Rows.Add(new G2U_UnitRow("Unit_AD_T4_006_2_5", "4", "Master Demon Marksman", "Sniper", "AD", "2", "medium", "0", "14", "0", "0", "0", "0", ""));
            // Index 144 starts the LA block. The pattern changes here. A multi-variant unit has
            // three rows ending in _1_0, _1_1 and _1_2, and the sixth argument is "1" for every LA
            // row, matching the digit after the unit number in each id.
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_001_1_0", "1", "Militia", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_001_1_1", "1", "Charging Militia", "Militia", "LA", "1", "medium", "1", "1", "50", "0", "5", "5", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_001_1_2", "1", "Sneaky Militia", "Militia", "LA", "1", "medium", "1", "1", "50", "0", "5", "5", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_002_1_0", "1", "Swordsman", "Swordsman", "LA", "1", "medium", "1", "3", "150", "1", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_002_1_1", "1", "Tough Swordsman", "Swordsman", "LA", "1", "medium", "1", "3", "250", "1", "5", "2.5", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_002_1_2", "1", "Brutal Swordsman", "Swordsman", "LA", "1", "medium", "1", "3", "200", "1", "5", "2.5", "Stun Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_003_1_0", "1", "Hunter", "Archer", "LA", "1", "medium", "1", "2", "50", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_003_1_1", "1", "Poisonous Hunter", "Archer", "LA", "1", "medium", "1", "2", "75", "0", "10", "3", "Poison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_003_1_2", "1", "Explosive Hunter", "Archer", "LA", "1", "medium", "1", "2", "75", "0", "10", "3", "Explosive Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_004_1_0", "1", "Spearman", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "2.5", "Stun Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_004_1_1", "1", "Charging Spearman", "Pikeman", "LA", "1", "large", "3", "10", "1250", "3", "5", "2.5", "Stun Attack, Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_004_1_2", "1", "Brutal Spearman", "Pikeman", "LA", "1", "large", "3", "10", "1250", "3", "5", "2.5", "Stun Attack, Whirlwind"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_005_1_0", "1", "Battering Ram", "Horde", "LA", "1", "small", "0.5", "2", "30", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_005_1_1", "1", "Charging Battering Ram", "Horde", "LA", "1", "small", "0.5", "2", "40", "0", "5", "5", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_005_1_2", "1", "Sneaky Battering Ram", "Horde", "LA", "1", "small", "0.5", "2", "40", "0", "5", "5", "Stealth"));
            // Index 159. The unit numbers jump from 005 to 011. That gap has no effect on lookups,
            // because positions come from declaration order and not from the digits inside the
            // names.
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_011_1_0", "1", "Snowfall Militia", "Militia", "LA", "1", "medium", "1", "1", "80", "0", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_011_1_1", "1", "Charging Snowfall Militia", "Militia", "LA", "1", "medium", "1", "1", "100", "0", "5", "4.25", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_011_1_2", "1", "Sneaky Snowfall Militia", "Militia", "LA", "1", "medium", "1", "1", "100", "0", "5", "4.25", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_012_1_0", "1", "Footman", "Swordsman", "LA", "1", "medium", "1", "4", "300", "2", "5", "2.25", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_012_1_1", "1", "Tough Footman", "Swordsman", "LA", "1", "medium", "1", "4", "500", "4", "5", "2", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_012_1_2", "1", "Brutal Footman", "Swordsman", "LA", "1", "medium", "1", "4", "400", "2", "5", "2.25", "Stun Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_013_1_0", "1", "Piercer", "Archer", "LA", "1", "medium", "1", "2", "100", "0", "10", "2.75", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_013_1_1", "1", "Vigilant Piercer", "Archer", "LA", "1", "medium", "1", "2", "125", "0", "10", "2.75", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_013_1_2", "1", "Brutal Piercer", "Archer", "LA", "1", "medium", "1", "2", "125", "0", "10", "2.75", "Stun Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_014_1_0", "1", "Sentinel", "Pikeman", "LA", "1", "large", "3", "10", "1200", "4", "5", "2", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_014_1_1", "1", "Brutal Sentinel", "Pikeman", "LA", "1", "large", "3", "10", "1500", "4", "5", "2", "Iron Skin, Stun Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_014_1_2", "1", "Raging Sentinel", "Pikeman", "LA", "1", "large", "3", "10", "1500", "4", "5", "2", "Iron Skin, Enrage"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_015_1_0", "1", "Mini Bear", "Horde", "LA", "1", "small", "0.5", "2", "60", "0", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_015_1_1", "1", "Charging Mini Bear", "Horde", "LA", "1", "small", "0.5", "2", "75", "0", "5", "4", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_015_1_2", "1", "Brutal Mini Bear", "Horde", "LA", "1", "small", "0.5", "2", "75", "0", "5", "4", "Stun Attack"));
            // Index 174. From here, tier 2 and tier 3 LA units have a single _1_0 row with no
            // variants. Tiers 1, 2 and 3 are interleaved within each run of unit numbers, so the
            // second argument is not sorted.
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_016_1_0", "2", "Snowchugger", "Mage", "LA", "1", "medium", "2", "5", "300", "0", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_017_1_0", "2", "Splasher", "Priest", "LA", "1", "medium", "2", "8", "200", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_018_1_0", "2", "Ram Rider", "Knight Cavalry", "LA", "1", "cavalry", "3", "12", "1000", "5", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_019_1_0", "3", "Man-of-Snow", "Berserker", "LA", "1", "medium", "3", "10", "500", "2", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_020_1_0", "3", "Ice Golem", "Giant", "LA", "1", "large", "3", "16", "3000", "7", "5", "2", ""));
            // Index 179 starts the run of units numbered 021 to 030. The apostrophe inside the
            // display name is ordinary text in a C# string and needs no escaping.
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_021_1_0", "1", "Al'Noobi Militia", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_021_1_1", "1", "Tough Al'Noobi Militia", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5.5", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_021_1_2", "1", "Sneaky Al'Noobi Militia", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5.5", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_022_1_0", "1", "Warrior", "Swordsman", "LA", "1", "medium", "1", "3", "200", "1", "5", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_022_1_1", "1", "Poisonous Warrior", "Swordsman", "LA", "1", "medium", "1", "3", "200", "1", "5", "3", "Poison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_022_1_2", "1", "Savage Warrior", "Swordsman", "LA", "1", "medium", "1", "3", "200", "1", "5", "3", "Whirlwind"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_023_1_0", "1", "Venomspitter", "Archer", "LA", "1", "medium", "1", "2", "60", "0", "10", "3.5", "Poison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_023_1_1", "1", "Vigilant Venomspitter", "Archer", "LA", "1", "medium", "1", "2", "60", "0", "10", "3.5", "Poison Attack"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_023_1_2", "1", "Brutal Venomspitter", "Archer", "LA", "1", "medium", "1", "2", "60", "0", "10", "3.5", "Poison Attack, Armor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_024_1_0", "1", "Champion", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "3", "Armor Breaker"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_024_1_1", "1", "Savage Champion", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "3", "Armor Breaker, Whirlwind"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_024_1_2", "1", "Raging Champion", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "3", "Armor Breaker, Enrage"));
            // Index 191. Unit 025 has a single row even though it is tier 1, unlike the three-row
            // tier-1 groups around it. Units 035 at index 209 and 035's neighbours follow the same
            // single-row pattern for that unit number.
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_025_1_0", "1", "Battle Beetle", "Horde", "LA", "1", "small", "0.5", "1", "40", "0", "5", "5.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_026_1_0", "2", "Sandbender", "Mage", "LA", "1", "medium", "2", "5", "150", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_027_1_0", "2", "Stargazer", "Priest", "LA", "1", "medium", "2", "8", "150", "0", "10", "3.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_028_1_0", "2", "Scorpion Rider", "Knight Cavalry", "LA", "1", "cavalry", "3", "12", "700", "5", "5", "4", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_029_1_0", "3", "Enchantress", "Sorcerer", "LA", "1", "medium", "3", "10", "250", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_030_1_0", "3", "Assassin", "Assassin", "LA", "1", "medium", "3", "5", "500", "1", "5", "5", ""));
            // Index 197 starts the run of units numbered 031 to 040, laid out like the 021 to 030
            // run: four three-row tier-1 units, one single tier-1 unit, then single tier-2 and
            // tier-3 rows.
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_031_1_0", "1", "Acolyte", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_031_1_1", "1", "Tough Acolyte", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_031_1_2", "1", "Sneaky Acolyte", "Militia", "LA", "1", "medium", "1", "1", "40", "0", "5", "5", "Stealth"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_032_1_0", "1", "Zealot", "Swordsman", "LA", "1", "medium", "1", "3", "250", "2", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_032_1_1", "1", "Tough Zealot", "Swordsman", "LA", "1", "medium", "1", "3", "250", "2", "5", "2.5", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_032_1_2", "1", "Raging Zealot", "Swordsman", "LA", "1", "medium", "1", "3", "250", "2", "5", "2.5", "Enrage"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_033_1_0", "1", "Archer", "Archer", "LA", "1", "medium", "1", "2", "70", "1", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_033_1_1", "1", "Vigilant Archer", "Archer", "LA", "1", "medium", "1", "2", "70", "1", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_033_1_2", "1", "Explosive Archer", "Archer", "LA", "1", "medium", "1", "2", "70", "1", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_034_1_0", "1", "Templar", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_034_1_1", "1", "Charging Templar", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "2.5", "Charge"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_034_1_2", "1", "Tough Templar", "Pikeman", "LA", "1", "large", "3", "10", "1000", "3", "5", "2.5", "Iron Skin"));
            Rows.Add(new G2U_UnitRow("Unit_LA_T1_035_1_0", "1", "Holy Ram", "Horde", "LA", "1", "small", "0.5", "1", "40", "1", "5", "5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_036_1_0", "2", "Sanctomancer", "Mage", "LA", "1", "medium", "2", "5", "200", "1", "10", "2.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_037_1_0", "2", "Priestess", "Priest", "LA", "1", "medium", "2", "8", "160", "0", "10", "3", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T2_038_1_0", "2", "Paladin", "Knight Cavalry", "LA", "1", "cavalry", "3", "12", "800", "5", "5", "3.5", ""));
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_039_1_0", "3", "Archpriest", "Sorcerer", "LA", "1", "medium", "3", "10", "300", "1", "9", "3", ""));
            // Index 214, the final row, so Rows.Count is 215 once the constructor finishes. Any
            // row added after this one needs a matching member at the end of rowIds and a matching
            // string at the end of rowNames.
            Rows.Add(new G2U_UnitRow("Unit_LA_T3_040_1_0", "3", "Silver Golem", "Giant", "LA", "1", "large", "3", "16", "2500", "7", "5", "2", ""));
        }

        /// <summary>
        /// Interface-typed twin of GetRow(string). It uses the same parse-then-index path and
        /// returns null only when the catch below fires.
        /// </summary>
        public IGoogle2uRow GetGenRow(string in_RowString)
        {
            // Starts as null so that a caught failure falls through to the return and hands the
            // caller null instead of throwing.
            IGoogle2uRow r = null;
            // Only exceptions deriving from ArgumentException are caught here. Any other exception
            // propagates to the caller.
            try
            {
                // Enum.Parse is case-sensitive in this overload, so "unit_ad_t1_001_2_3" fails.
                // The exact name "Unit_AD_T1_001_2_3" yields ordinal 3, and Rows[3] is the Swift
                // Skeleton row. A purely numeric string such as "3" also parses, straight to value
                // 3, and returns that same row.
                r = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                // Reached for an unknown name, an empty string or null. For null,
                // ArgumentNullException derives from ArgumentException and concatenation renders
                // null as empty text. It is also reached for numeric text past the end, such as
                // "999": List's indexer then throws ArgumentOutOfRangeException, which is likewise
                // an ArgumentException.
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            // Callers must check for null, because every failure caught above only logs through
            // Unity's Debug.LogError and returns nothing usable.
            return r;
        }

        /// <summary>
        /// Interface-typed twin of GetRow(rowIds). It skips parsing and uses the enum value itself
        /// as the list position.
        /// </summary>
        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            // Stays null unless the indexing below succeeds.
            IGoogle2uRow r = null;
            try
            {
                // The cast yields the member's ordinal. For example, rowIds.Unit_LA_T1_001_1_0
                // becomes 144 and returns the first LA row. C# allows casting any int to an enum,
                // so only values 0 to 214 correspond to rows the constructor added.
                r = Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                // The message combines the member's name, or its number when the value is not a
                // declared member, with the exception text. Execution then continues to the return
                // with r still null.
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            // Returns the row as the interface type. It is the same object that GetRow would hand
            // back for this value.
            return r;
        }

        /// <summary>
        /// Concrete-typed lookup by enum. This is the overload to use when callers need G2U_UnitRow
        /// members that IGoogle2uRow does not expose.
        /// </summary>
        public G2U_UnitRow GetRow(rowIds in_RowID)
        {
            // Left null until the list read succeeds, matching the interface-typed overload's
            // behaviour.
            G2U_UnitRow r = null;
            try
            {
                // Indexing is constant-time, with no search. The result is correct only while Rows
                // still holds the constructor's order and count.
                r = Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                // Same message format as GetGenRow(rowIds): the enum text, then the exception
                // message.
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            // Hands back the shared row object itself. Changes a caller makes to it are seen by
            // every later lookup of that id.
            return r;
        }

        /// <summary>
        /// Concrete-typed lookup by name. It follows the same parse, index and ArgumentException
        /// path as GetGenRow(string), so inputs behave identically in both.
        /// </summary>
        public G2U_UnitRow GetRow(string in_RowString)
        {
            // Null until the parse and the list read below both succeed.
            G2U_UnitRow r = null;
            try
            {
                // Two steps can throw. Enum.Parse throws on text that is not a member name or a
                // number, and the list indexer throws on a parsed number outside 0 to 214. Both
                // exception types fall under the single ArgumentException handler.
                r = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                // The message wording blames the enum even when the real cause was an out-of-range
                // numeric string, because both cases arrive at this one handler.
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            // Returns null after any caught failure, and otherwise returns the row whose id equals
            // the parsed member's name.
            return r;
        }
    }
}
