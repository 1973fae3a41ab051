/*
 * Parses one row of level, value and rate text into typed fields and exposes them again as
 * strings, by column index or by name. The constructor logs an error and leaves a field at 0 when
 * its text does not parse. The reading methods all share the index order 0 Level, 1 Value, 2 Rate,
 * so a new column must be added to each of them.
 */
namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		[Serializable]
		public class StaminaRow : IGoogle2uRow
		{
			public System.Int32 _Level;
			public System.Int32 _Value;
			public System.Single _Rate;
			
	
			/// <summary>
			/// The first argument is the row name and is not stored. Each input goes through
			/// invariant-culture parsing, which allows an exponent and surrounding spaces. For
			/// example, " 12 " gives Level 12.
			/// </summary>
			public StaminaRow(System.String __ID ,System.String __Level ,System.String __Value ,System.String __Rate )
			{
				// _Level
				int out_Level;
				if( Int32.TryParse( __Level, NumberStyles.AllowExponent | NumberStyles.Float, CultureInfo.InvariantCulture, out out_Level ) )
				{
					this._Level = out_Level;
				}
				else
				{
					UnityEngine.Debug.LogError( "Failed To Convert _Level string: " + __Level +" to int" );
				}
				// _Value
				int out_Value;
				if( Int32.TryParse( __Value, NumberStyles.AllowExponent | NumberStyles.Float, CultureInfo.InvariantCulture, out out_Value ) )
				{
					this._Value = out_Value;
				}
				else
				{
					UnityEngine.Debug.LogError( "Failed To Convert _Value string: " + __Value +" to int" );
				}
				// _Rate
				float out_Rate;
				// The invariant culture fixes the decimal point, so "0.5" reads as 0.5 on any
				// device locale, and "1e-2" gives 0.01.
				if( Single.TryParse( __Rate, NumberStyles.AllowExponent | NumberStyles.Float, CultureInfo.InvariantCulture, out out_Rate ) )
				{
					this._Rate = out_Rate;
				}
				else
				{
					UnityEngine.Debug.LogError( "Failed To Convert _Rate string: " + __Rate +" to float" );
				}
	
		    }
			
            public int Length
            {
                get
				{
                   	 return 3; 
				}
            }
			
            public string this[int i]
            {
                get
				{
					return this.GetStringDataByIndex(i);
				}
            }
			
			public string GetStringDataByIndex( int index )
			{
				switch( index )
				{
                    case 0:
                    {
                        return this._Level.ToString();
                    }
                    case 1:
                    {
                        return this._Value.ToString();
                    }
                    case 2:
                    {
                        // Single.ToString formats with the current culture, so this text can show
                        // a comma as the decimal separator on locales that use one.
                        return this._Rate.ToString();
                    }
				}
				// Indices other than 0, 1 and 2 return an empty string.
				return string.Empty;
			}
			
			/// <summary>
			/// Separate from SkilListRow's dictionary. It is built on the first lookup and shared
			/// by every StaminaRow.
			/// </summary>
			static Dictionary<string, int> columnIndexByName;
			
			public string GetStringData( string colID )
			{
				if( colID == null )
				{
					return string.Empty;
				}
				
				if( columnIndexByName == null )
				{
					columnIndexByName = new Dictionary<string, int>( Length );
					columnIndexByName.Add( "Level", 0 );
					columnIndexByName.Add( "Value", 1 );
					columnIndexByName.Add( "Rate", 2 );
				}
				
				int outID;
				
				// Names are case-sensitive: "Rate" matches, but "rate" returns an empty string.
				if( columnIndexByName.TryGetValue(colID, out outID) == true )
				{
					switch( outID )
					{
                    case 0:
                    {
                        return this._Level.ToString();
                    }
                    case 1:
                    {
                        return this._Value.ToString();
                    }
                    case 2:
                    {
                        return this._Rate.ToString();
                    }
					}
				}
				return string.Empty;
			}
			
			
			public override string ToString()
			{
				
				string rToString = string.Empty;
				rToString += "{Level : " + this._Level.ToString() + "} ";
				rToString += "{Value : " + this._Value.ToString() + "} ";
				rToString += "{Rate : " + this._Rate.ToString() + "} ";
				return rToString;
			}
		} // StaminaRow
	
}
