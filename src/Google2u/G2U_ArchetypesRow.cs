/*
 * Stores one archetype row with a single name column and returns it by position 0 or by the column
 * name "name", giving an empty string for any other position or name.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

namespace Google2u{ 
	[Serializable]
	public class G2U_ArchetypesRow : IGoogle2uRow {
		public string _name;


		//======================================
		public G2U_ArchetypesRow( string __ID , string __name )
		{
			// Surrounding whitespace is trimmed once here, so __name must not be null.
			_name = __name.Trim();
		}
		
		// Open brackets operator
		public int Length { get { return 1; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		public string GetStringDataByIndex(int index) {
			string returnValue = string.Empty;
			if (index == 0) {returnValue = _name.ToString();}
			return returnValue;
		}

		public string GetStringData( string colID )
		{
			string returnValue = string.Empty;
			if( colID == "name" ) {returnValue = _name.ToString();}
			return returnValue;
		}

		//=====================================
		public override string ToString(){
			return "" +
			"{name : "+_name.ToString()+"} ";
		}

	}

}
