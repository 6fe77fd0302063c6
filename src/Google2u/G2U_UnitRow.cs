/*
 * Holds one row of a unit table as typed fields. The constructor parses each string column in
 * argument order, reading numbers with the invariant culture and trimming text. The indexer,
 * GetStringDataByIndex, GetStringData and ToString turn those fields back into strings, by
 * position, by column name, or all together. The positions and names used by the two getters
 * follow the constructor's argument order after the ID.
 */
using System;
using UnityEngine;

namespace Google2u{ 
	/// <summary>
	/// Serializable lets the public fields below be stored with whatever object holds the row.
	/// </summary>
	[Serializable]
	public class G2U_UnitRow : IGoogle2uRow {
		/// <summary>
		/// Filled once by the constructor and read back by every getter below; none of them changes
		/// a field.
		/// </summary>
		public int _tier;
		public string _unitName;
		public string _archetype;
		public string _faction;
		public int _rarity;
		public string _size;
		public float _cost;
		public int _damage;
		public int _health;
		public int _armor;
		public float _attackRange;
		public float _moveSpeed;
		public string _ability;


		//======================================
		public G2U_UnitRow( string __ID , string __tier, string __unitName, string __archetype, string __faction, string __rarity, string __size, string __cost, string __damage, string __health, string __armor, string __attackRange, string __moveSpeed, string __ability)
		{
			// As in the other rows, the ID is not stored, a failed number parse only logs an error
			// and leaves the field at 0, and a null string column makes Trim throw.
			if (!Int32.TryParse (__tier , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _tier )){
				// NumberStyles.Any also accepts thousands separators, signs, parentheses and
				// exponents, so "1,000" gives 1000 and "(5)" gives -5. For the int columns, "2.0"
				// parses to 2, but "2.5" fails and reaches this log.
				Debug.LogError ("Failed To Convert _tier string: "+ __tier +" to int");}
			// Trim strips spaces at both ends of the cell text, so " Archer " is stored as
			// "Archer".
			_unitName = __unitName.Trim();
			_archetype = __archetype.Trim();
			_faction = __faction.Trim();
			if (!Int32.TryParse (__rarity , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _rarity )){
				Debug.LogError ("Failed To Convert _rarity string: "+ __rarity +" to int");}
			_size = __size.Trim();
			// Small units cost half a slot ("0.5"), so cost is read as a float.
			if (!float.TryParse (__cost , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _cost )){
				Debug.LogError ("Failed To Convert _cost string: "+ __cost +" to float");}
			if (!Int32.TryParse (__damage , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _damage )){
				Debug.LogError ("Failed To Convert _damage string: "+ __damage +" to int");}
			if (!Int32.TryParse (__health , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _health )){
				Debug.LogError ("Failed To Convert _health string: "+ __health +" to int");}
			if (!Int32.TryParse (__armor , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _armor )){
				Debug.LogError ("Failed To Convert _armor string: "+ __armor +" to int");}
			if (!float.TryParse (__attackRange , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _attackRange )){
				Debug.LogError ("Failed To Convert _attackRange string: "+ __attackRange +" to float");}
			// Speeds such as "2.5" and "4.25" are read with the invariant culture.
			if (!float.TryParse (__moveSpeed , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _moveSpeed )){
				Debug.LogError ("Failed To Convert _moveSpeed string: "+ __moveSpeed +" to float");}
			// Free text; empty when the unit has no ability.
			_ability = __ability.Trim();
		}
		
		// Open brackets operator
		public int Length { get { return 13; } }
		/// <summary>
		/// Goes through GetStringDataByIndex, so row[13] or row[-1] gives an empty string rather
		/// than throwing.
		/// </summary>
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		/// <summary>
		/// Indices follow the declared column order, 0 to 12 as Length says. Any other index gives
		/// an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string returnValue = string.Empty;
			switch( index )
			{
				case 0: returnValue = _tier.ToString(); break;
				case 1: returnValue = _unitName.ToString(); break;
				case 2: returnValue = _archetype.ToString(); break;
				case 3: returnValue = _faction.ToString(); break;
				case 4: returnValue = _rarity.ToString(); break;
				case 5: returnValue = _size.ToString(); break;
				// Float and int ToString use the current culture, unlike the invariant parse, so
				// the text depends on the machine's locale; 0.5 can come out as "0,5".
				case 6: returnValue = _cost.ToString(); break;
				case 7: returnValue = _damage.ToString(); break;
				case 8: returnValue = _health.ToString(); break;
				case 9: returnValue = _armor.ToString(); break;
				case 10: returnValue = _attackRange.ToString(); break;
				case 11: returnValue = _moveSpeed.ToString(); break;
				case 12: returnValue = _ability.ToString(); break;
			}
			return returnValue;
		}

		public string GetStringData( string colID )
		{
			string returnValue = string.Empty;
			// Names are matched case-sensitively and without the field underscore: "cost" works,
			// while "Cost" or "_cost" gives an empty string.
			switch( colID )
			{
				case "tier": returnValue = _tier.ToString(); break;
				case "unitName": returnValue = _unitName.ToString(); break;
				case "archetype": returnValue = _archetype.ToString(); break;
				case "faction": returnValue = _faction.ToString(); break;
				case "rarity": returnValue = _rarity.ToString(); break;
				case "size": returnValue = _size.ToString(); break;
				case "cost": returnValue = _cost.ToString(); break;
				case "damage": returnValue = _damage.ToString(); break;
				case "health": returnValue = _health.ToString(); break;
				case "armor": returnValue = _armor.ToString(); break;
				case "attackRange": returnValue = _attackRange.ToString(); break;
				case "moveSpeed": returnValue = _moveSpeed.ToString(); break;
				case "ability": returnValue = _ability.ToString(); break;
			}
			return returnValue;
		}

		//=====================================
		public override string ToString(){
			// Builds "{tier : 1} {unitName : ...} ..." with a space after each pair, the last one
			// included, in the same order as the index getter.
			return "" +
			"{tier : "+_tier.ToString()+"} "+
			"{unitName : "+_unitName.ToString()+"} "+
			"{archetype : "+_archetype.ToString()+"} "+
			"{faction : "+_faction.ToString()+"} "+
			"{rarity : "+_rarity.ToString()+"} "+
			"{size : "+_size.ToString()+"} "+
			"{cost : "+_cost.ToString()+"} "+
			"{damage : "+_damage.ToString()+"} "+
			"{health : "+_health.ToString()+"} "+
			"{armor : "+_armor.ToString()+"} "+
			"{attackRange : "+_attackRange.ToString()+"} "+
			"{moveSpeed : "+_moveSpeed.ToString()+"} "+
			"{ability : "+_ability.ToString()+"} ";
		}

	}

}
