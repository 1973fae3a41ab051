namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the damage factor per attack level: damage grows by damage * level * Value (CreateEnemy).
		/// </summary>
		public sealed class AttackLevel : IGoogle2uDB
		{
			public enum rowIds
			{
						t1
			}
			public String[] rowNames = new String[MaxLevel];
			const int MaxLevel = 501;

			private class NestedAttackLevel { static internal readonly AttackLevel instance = new AttackLevel(); }
			
			public static AttackLevel Instance { get { return NestedAttackLevel.instance; } }
			
			public List<AttackLevelRow> Rows = new List<AttackLevelRow>();
			
			private AttackLevel()
			{
				//  ID ,AtkLevel ,Value
				// Levels 1 to MaxLevel (UpgradeScene.levelLimit is 500, and the screen shows the next level).
				for( int lv = 1; lv <= MaxLevel; lv++ )
				{
					rowNames[lv - 1] = "t" + lv;
					this.Rows.Add( new AttackLevelRow( rowNames[lv - 1] ,lv.ToString( CultureInfo.InvariantCulture ) ,"0.05" ) );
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
			
			public AttackLevelRow GetRow( rowIds in_RowID ) 
			{ 
				AttackLevelRow row = null; 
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
			
			public AttackLevelRow GetRow( String in_RowString ) 
			{ 
				AttackLevelRow row = null; 
				// Only the first row name is an enum member, so names are looked up in rowNames,
				// whose order is the index into Rows.
				int index = Array.IndexOf( rowNames, in_RowString );
				if( index >= 0 ) row = this.Rows[index];
				else UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				return row;
			} 
			
		}; // AttackLevel
}
