namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the speech bubble lines, keyed by _TalkID: 1-3 flee, 4-5 dying, 6-7 calling the police, 8-9 the player beaten, 10-13 action talk, 85-86 LoveAttack, 88-89 Fear.
		/// </summary>
		public sealed class TalkList : IGoogle2uDB
		{
			public enum rowIds
			{
						t1,t2,t3,t4,t5,t6,t7,t8,t9,t10,t11,t12,t13,t85,t86,t88,t89
			}
			public String[] rowNames = { "t1","t2","t3","t4","t5","t6","t7","t8","t9","t10","t11","t12","t13","t85","t86","t88","t89" };

			private class NestedTalkList { static internal readonly TalkList instance = new TalkList(); }
			
			public static TalkList Instance { get { return NestedTalkList.instance; } }
			
			public List<TalkListRow> Rows = new List<TalkListRow>();
			
			private TalkList()
			{
				//  ID ,TalkID ,_en (every language)
				this.Rows.Add( R( "t1" ,"1" ,"Help!" ) );
				this.Rows.Add( R( "t2" ,"2" ,"Run!" ) );
				this.Rows.Add( R( "t3" ,"3" ,"Somebody stop him!" ) );
				this.Rows.Add( R( "t4" ,"4" ,"Ugh..." ) );
				this.Rows.Add( R( "t5" ,"5" ,"I can't... go on..." ) );
				this.Rows.Add( R( "t6" ,"6" ,"I'm calling the police!" ) );
				this.Rows.Add( R( "t7" ,"7" ,"Police! Over here!" ) );
				this.Rows.Add( R( "t8" ,"8" ,"Serves you right!" ) );
				this.Rows.Add( R( "t9" ,"9" ,"That's what you get!" ) );
				this.Rows.Add( R( "t10" ,"10" ,"Good morning!" ) );
				this.Rows.Add( R( "t11" ,"11" ,"Did you do the homework?" ) );
				this.Rows.Add( R( "t12" ,"12" ,"Let's eat lunch together." ) );
				this.Rows.Add( R( "t13" ,"13" ,"Nice weather today." ) );
				this.Rows.Add( R( "t85" ,"85" ,"Wh-what? My heart is pounding!" ) );
				this.Rows.Add( R( "t86" ,"86" ,"Hehe, got you!" ) );
				this.Rows.Add( R( "t88" ,"88" ,"Eek! Scary!" ) );
				this.Rows.Add( R( "t89" ,"89" ,"S-stay away from me!" ) );
			}

			// Builds a row whose language columns all carry the English text.
			static TalkListRow R( String id, String talkID, String en )
			{
				return new TalkListRow( id, talkID, en, en, en, en, en, en, en, en, en, en, en );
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
			
			public TalkListRow GetRow( rowIds in_RowID ) 
			{ 
				TalkListRow row = null; 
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
			
			public TalkListRow GetRow( String in_RowString ) 
			{ 
				TalkListRow row = null; 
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
			
		}; // TalkList
}
