namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the points each overall level costs (ParamManager.GetNextLevelExp), made by formula: 50 * level * (level - 1).
		/// </summary>
		public sealed class Level : IGoogle2uDB
		{
			public enum rowIds
			{
						t1
			}
			public String[] rowNames = new String[MaxLevel];
			const int MaxLevel = 501;

			private class NestedLevel { static internal readonly Level instance = new Level(); }
			
			public static Level Instance { get { return NestedLevel.instance; } }
			
			public List<LevelRow> Rows = new List<LevelRow>();
			
			private Level()
			{
				//  ID ,Level ,Value ,Rate
				// Levels 1 to MaxLevel (UpgradeScene.levelLimit is 500, and the screen shows the next level).
				for( int lv = 1; lv <= MaxLevel; lv++ )
				{
					rowNames[lv - 1] = "t" + lv;
					this.Rows.Add( new LevelRow( rowNames[lv - 1] ,lv.ToString( CultureInfo.InvariantCulture ) ,( 50 * lv * ( lv - 1 ) ).ToString( CultureInfo.InvariantCulture ) ,"1" ) );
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
			
			public LevelRow GetRow( rowIds in_RowID ) 
			{ 
				LevelRow row = null; 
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
			
			public LevelRow GetRow( String in_RowString ) 
			{ 
				LevelRow row = null; 
				// Only the first row name is an enum member, so names are looked up in rowNames,
				// whose order is the index into Rows.
				int index = Array.IndexOf( rowNames, in_RowString );
				if( index >= 0 ) row = this.Rows[index];
				else UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				return row;
			} 
			
		}; // Level
}
