/*
 * Stores one battle row of six columns, converting the tier and random-battle text into an int and
 * a bool as the row is built. A failed conversion is logged and leaves the field at its default, 0
 * or false, instead of throwing. Columns are read back as strings by position 0 to 5, matching
 * Length, or by case-sensitive column name, with unknown keys giving an empty string.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace Google2u{ 
	[Serializable]
	public class G2U_BattleDatabaseRow : IGoogle2uRow {
		public string _biome;
		public int _tier;
		public string _mapID;
		public string _armyID;
		public string _patternID;
		public bool _isRandomBattle;


		//======================================
		public G2U_BattleDatabaseRow( string __battleID , string __biome, string __tier, string __mapID, string __armyID, string __patternID, string __isRandomBattle)
		{
			_biome = __biome.Trim();
			// NumberStyles.Any with the invariant culture accepts padding and group separators, so
			// "1,000" gives 1000; on failure TryParse sets _tier to 0.
			if (!Int32.TryParse (__tier , System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture , out _tier )){
				Debug.LogError ("Failed To Convert _tier string: "+ __tier +" to int");}
			_mapID = __mapID.Trim();
			_armyID = __armyID.Trim();
			_patternID = __patternID.Trim();
			// bool.TryParse ignores case, so "TRUE" or "false" parse, while "1" or "yes" fail and
			// leave false.
			if (!bool.TryParse (__isRandomBattle, out _isRandomBattle)) {
				Debug.LogError ("Failed To Convert _isRandomBattle string: "+ __isRandomBattle +" to bool");
			}
		}
		
		// Open brackets operator
		public int Length { get { return 6; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		public string GetStringDataByIndex(int index) {
			string returnValue = string.Empty;
			// Positions follow the constructor's column order and ToString; any index outside 0 to
			// 5 falls through to the empty string.
			switch( index )
			{
				case 0: returnValue = _biome.ToString(); break;
				case 1: returnValue = _tier.ToString(); break;
				case 2: returnValue = _mapID.ToString(); break;
				case 3: returnValue = _armyID.ToString(); break;
				case 4: returnValue = _patternID.ToString(); break;
				case 5: returnValue = _isRandomBattle.ToString(); break;
			}
			return returnValue;
		}

		public string GetStringData( string colID )
		{
			string returnValue = string.Empty;
			switch( colID )
			{
				case "biome": returnValue = _biome.ToString(); break;
				case "tier": returnValue = _tier.ToString(); break;
				case "mapID": returnValue = _mapID.ToString(); break;
				case "armyID": returnValue = _armyID.ToString(); break;
				case "patternID": returnValue = _patternID.ToString(); break;
				case "isRandomBattle": returnValue = _isRandomBattle.ToString(); break; 
			}
			return returnValue;
		}

		//=====================================
		public override string ToString(){
			return "" +
			"{biome : "+_biome.ToString()+"} "+
			"{tier : "+_tier.ToString()+"} "+
			"{mapID : "+_mapID.ToString()+"} "+
			"{armyID : "+_armyID.ToString()+"} "+
			"{patternID : "+_patternID.ToString()+"} "+
			"{isRandomBattle : "+_isRandomBattle.ToString()+"} ";
		}

	}

}
