/*
 * Holds one level row of three numbers parsed from strings and returns them as strings, either by
 * position or by column name. The constructor fills the fields, and every other member only reads
 * them. Positions 0 to 2 follow the same order as ToString.
 */
using UnityEngine;

namespace Google2u
{
    [System.Serializable]
    public class RcmLevelRow : IGoogle2uRow
    {
		public int _Level;
		public int _Value;
		public float _Rate;
		
        public RcmLevelRow(
			string __ID, string __Level, string __Value, string __Rate
		)
        {
			// Parsing uses the invariant culture, so with NumberStyles.Any the string "1,000"
			// gives 1000 on any machine; on failure the error is logged and the field keeps its
			// default 0.
			int __Level_Int;
			if (int.TryParse(__Level, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Level_Int))
			{
				this._Level = __Level_Int;
			}
			else 
			{
				UnityEngine.Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
			}
			
			int __Value_Int;
			if (int.TryParse(__Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Value_Int))
			{
				this._Value = __Value_Int;
			}
			else 
			{
				UnityEngine.Debug.LogError("Failed To Convert _Value string: " + __Value + " to int");
			}
			
			float __Rate_Float;
			// For example, "1.5" becomes 1.5f, while "abc" logs an error and leaves _Rate at 0.
			if (float.TryParse(__Rate, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Rate_Float))
			{
				this._Rate = __Rate_Float;
			}
			else 
			{
				UnityEngine.Debug.LogError("Failed To Convert _Rate string: " + __Rate + " to float");
			}
			
        }

		// Iterate through string values for each property in class
		public int Length
		{
			// Must equal the number of cases in GetStringDataByIndex, so a loop from 0 to Length -
			// 1 reaches every field.
			get
			{
				// get length of properties
				return 3;
			}
		}
		public string this[int i]
		{
			get
			{
			    return GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex (int index)
		{
		    string ReturnData = string.Empty;
			
			// An index outside 0 to 2 matches no case and yields an empty string rather than
			// throwing.
			switch(index)
			{
				
				case 0:
					ReturnData = _Level.ToString();
					break;
				case 1:
					ReturnData = _Value.ToString();
					break;
				case 2:
					ReturnData = _Rate.ToString();
					break;
			}
			return ReturnData;
		}
		
		public string GetStringData (string colID)
		{
			string result = string.Empty;
			
		    // Column names match case-sensitively, and an unknown name returns an empty string.
		    switch(colID)
		    {
				case "Level":
					result = _Level.ToString();
					break;
				case "Value":
					result = _Value.ToString();
					break;
				case "Rate":
					result = _Rate.ToString();
					break;
			}
			return result;
		}		

        public override string ToString()
        {
		    string ReturnData = string.Empty;
			ReturnData += "{Level : " + _Level.ToString() + "} ";
			ReturnData += "{Value : " + _Value.ToString() + "} ";
			ReturnData += "{Rate : " + _Rate.ToString() + "} ";
            return ReturnData;
        }        

    }

}
