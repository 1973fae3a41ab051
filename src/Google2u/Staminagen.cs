namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the maximum stamina per stamina level, made by formula: 100 + 5 per level above 1.
		/// </summary>
		public sealed class Stamina : IGoogle2uDB
		{
			public enum rowIds
			{
						t1
			}
			public String[] rowNames = new String[MaxLevel];
			const int MaxLevel = 501;

			private class NestedStamina { static internal readonly Stamina instance = new Stamina(); }
			
			public static Stamina Instance { get { return NestedStamina.instance; } }
			
			public List<StaminaRow> Rows = new List<StaminaRow>();
			
			private Stamina()
			{
				//  ID ,Level ,Value ,Rate
				// Levels 1 to MaxLevel (UpgradeScene.levelLimit is 500, and the screen shows the next level).
				for( int lv = 1; lv <= MaxLevel; lv++ )
				{
					rowNames[lv - 1] = "t" + lv;
					this.Rows.Add( new StaminaRow( rowNames[lv - 1] ,lv.ToString( CultureInfo.InvariantCulture ) ,( 100 + 5 * ( lv - 1 ) ).ToString( CultureInfo.InvariantCulture ) ,"1" ) );
				}
			}
	
			public IGoogle2uRow GetGenRow( String in_RowString ) 
			{ 
				IGoogle2uRow row = null; 
				// Only the first row name is an enum member, so names are looked up in rowNames,
				// whose order is the index into Rows.
				int index = Array.IndexOf( rowNames, in_RowString );
				if( index >= 0 ) row = this.Rows[index];
				else UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				return row;
			} 
			
			public IGoogle2uRow GetGenRow( rowIds in_RowID ) 
			{ 
				IGoogle2uRow row = null; 
				try 
				{ 
					row = this.Rows[( int )( rowIds )in_RowID]; 
				} 
				catch( System.Collections.Generic.KeyNotFoundException err ) 
				{ 
					UnityEngine.Debug.LogError( in_RowID + " not found: " + err.Message ); 
				} 
				return row; 
			} 
			
			public StaminaRow GetRow( rowIds in_RowID ) 
			{ 
				StaminaRow row = null; 
				try 
				{ 
					row = this.Rows[( int )( rowIds )in_RowID]; 
				} 
				catch( System.Collections.Generic.KeyNotFoundException err ) 
				{ 
					UnityEngine.Debug.LogError( in_RowID + " not found: " + err.Message ); 
				} 
				return row; 
			} 
			
			public StaminaRow GetRow( String in_RowString ) 
			{ 
				StaminaRow row = null; 
				// Only the first row name is an enum member, so names are looked up in rowNames,
				// whose order is the index into Rows.
				int index = Array.IndexOf( rowNames, in_RowString );
				if( index >= 0 ) row = this.Rows[index];
				else UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				return row;
			} 
			
		}; // Stamina
}
