/*
 * Holds one row of a two-column table: the constructor parses raw strings into an int level and a
 * float value, and the indexer, GetStringDataByIndex, GetStringData and ToString turn those fields
 * back into text by position or column name.
 */
namespace Google2u{
	using UnityEngine;
	using System;
	using System.Globalization;

	#region Row
	[System.SerializableAttribute()]
	public class AttackLevelRow : IGoogle2uRow{
		public int _AtkLevel;
		public float _Value;

		public AttackLevelRow(string __ID, string __AtkLevel, string __Value)
		{
			int int32Value =0;
			// Parsing uses the invariant culture; if it fails, an error is logged and the field
			// keeps its default of 0.
			if (int.TryParse(__AtkLevel ,NumberStyles.Any , CultureInfo.InvariantCulture, out int32Value)){
				_AtkLevel = int32Value;
			} else {
				Debug.LogError("Failed To Convert _AtkLevel string: " + __AtkLevel + " to int");
			}
			float floatValue =0;
			if (float.TryParse(__Value ,NumberStyles.Any , CultureInfo.InvariantCulture, out floatValue)){
				_Value = floatValue;
			} else {
				Debug.LogError("Failed To Convert _Value string: " + __Value + " to float");
			}
		}

		public int Length
		{
			get{
				return 2;
			}
		}

		public string this[int i]{
			get {
				return GetStringDataByIndex(i);
			}
		}

		public string GetStringDataByIndex(int index)
		{
			string data = string.Empty;   
			// Index 0 gives the level and 1 the value; any other index returns an empty string.
			switch (index)
			{
			   case 0:
				   data = _AtkLevel.ToString();
				   break;
			   case 1:
				   data = _Value.ToString();
				   break;
			}

			return data;
		}

		public string GetStringData(string colID)
		{
			string data = string.Empty;   
			// Column names match case-sensitively; an unknown name returns an empty string.
			switch (colID)
			{
                case "AtkLevel":
                    data = _AtkLevel.ToString();
                    break;
                case "Value":
                    data = _Value.ToString();
                    break;
            }

			return data;
		}

		public override string ToString()
		{
			string strData = string.Empty;      
			strData += "{AtkLevel : " + _AtkLevel + "} ";
			strData += "{Value : " + _Value + "} ";
			return strData;
		}
	}
	#endregion
}
