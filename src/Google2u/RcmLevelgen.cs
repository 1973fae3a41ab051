namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the experience a mission of each recommended level gives (ResultScene) and the reward two levels up (RewardManager).
		/// </summary>
		public sealed class RcmLevel : IGoogle2uDB
		{
			public enum rowIds
			{
						t1,t2,t3,t4,t5,t6,t7,t8
			}
			public String[] rowNames = { "t1","t2","t3","t4","t5","t6","t7","t8" };

			private class NestedRcmLevel { static internal readonly RcmLevel instance = new RcmLevel(); }
			
			public static RcmLevel Instance { get { return NestedRcmLevel.instance; } }
			
			public List<RcmLevelRow> Rows = new List<RcmLevelRow>();
			
			private RcmLevel()
			{
				//  ID ,Level ,Value ,Rate
				this.Rows.Add( new RcmLevelRow( "t1" ,"1" ,"100" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t2" ,"2" ,"200" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t3" ,"3" ,"300" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t4" ,"4" ,"400" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t5" ,"5" ,"500" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t6" ,"6" ,"600" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t7" ,"7" ,"700" ,"1" ) );
				this.Rows.Add( new RcmLevelRow( "t8" ,"8" ,"800" ,"1" ) );
			}
	
			public IGoogle2uRow GetGenRow( String in_RowString ) 
			{ 
				IGoogle2uRow row = null; 
				try 
				{ 
					// Enum.Parse is case-sensitive; a name that is not a member, or a null name,
					// raises an ArgumentException, so the error is logged and null is returned.
					row = this.Rows[(int)Enum.Parse( typeof( rowIds ), in_RowString )]; 
				} 
				catch( System.ArgumentException ) 
				{ 
					UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				} 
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
			
			public RcmLevelRow GetRow( rowIds in_RowID ) 
			{ 
				RcmLevelRow row = null; 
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
			
			public RcmLevelRow GetRow( String in_RowString ) 
			{ 
				RcmLevelRow row = null; 
				try 
				{ 
					// Enum.Parse is case-sensitive; a name that is not a member, or a null name,
					// raises an ArgumentException, so the error is logged and null is returned.
					row = this.Rows[(int)Enum.Parse( typeof( rowIds ), in_RowString )]; 
				} 
				catch( System.ArgumentException ) 
				{ 
					UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." ); 
				} 
				return row;
			} 
			
		}; // RcmLevel
}
