/*
 * Holds the game's UI message texts as one shared table, built once and reached through Instance.
 * The constructor fills Rows in rowIds order, so every lookup turns a row name or rowIds member
 * into its ordinal and reads Rows at that index. The string overloads parse the name with
 * Enum.Parse, and the rowIds overloads cast the member straight to an index. GetGenRow returns the
 * same row as GetRow, but typed as the shared IGoogle2uRow interface.
 */
namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the UI messages, keyed by _messageID and reached through Instance. Texts containing 999 or 888 have those tokens replaced by TextManager.
		/// </summary>
		public sealed class TextList : IGoogle2uDB
		{
			/// <summary>
			/// Each member's declaration order is its ordinal, and that ordinal is the index of its
			/// row in Rows, so a new message must be inserted at the same position in both rowIds
			/// and the constructor; for example, a t30 placed after t25 takes ordinal 25 and pushes
			/// t38 to 26.
			/// </summary>
			public enum rowIds
			{
						t1,t2,t3,t4,t5,t6,t7,t8,t9,t10,t11,t12,t13,t14,t15,t16,t17,t18,t19,t20,t21,t22,t23,t24,t25,t38,t40,t43,t45,t46,t52,t54,t57,t58,t59,t60,t61,t62,t79,t80,t83,t85,t86,t87
			}
			/// <summary>
			/// Lists the rowIds names in the same order, so rowNames[i] names the row at Rows[i];
			/// it must be edited together with the enum.
			/// </summary>
			public String[] rowNames = { "t1","t2","t3","t4","t5","t6","t7","t8","t9","t10","t11","t12","t13","t14","t15","t16","t17","t18","t19","t20","t21","t22","t23","t24","t25","t38","t40","t43","t45","t46","t52","t54","t57","t58","t59","t60","t61","t62","t79","t80","t83","t85","t86","t87" };

			/// <summary>
			/// The static field is initialised once, the first time Instance is read, so every
			/// caller shares one TextList and one Rows list.
			/// </summary>
			private class NestedTextList { static internal readonly TextList instance = new TextList(); }
			
			public static TextList Instance { get { return NestedTextList.instance; } }
			
			public List<TextListRow> Rows = new List<TextListRow>();
			
			/// <summary>
			/// Message IDs skip numbers, jumping from 25 to 38, so a row's messageID is not its
			/// index: t38 holds "38" but sits at Rows[25], and t87, the last of the 44 rows, sits
			/// at Rows[43].
			/// </summary>
			private TextList()
			{
				//  ID ,messageID ,_en (every language) ,_info
				this.Rows.Add( R( "t1" ,"1" ,"Attack" ,"weapon damage label" ) );
				this.Rows.Add( R( "t2" ,"2" ,"Carry" ,"carry a downed body" ) );
				this.Rows.Add( R( "t3" ,"3" ,"Missions" ,"label: mission list" ) );
				this.Rows.Add( R( "t4" ,"4" ,"Choose a status to raise." ,"upgrade help" ) );
				this.Rows.Add( R( "t5" ,"5" ,"Life" ,"label" ) );
				this.Rows.Add( R( "t6" ,"6" ,"Stamina" ,"label" ) );
				this.Rows.Add( R( "t7" ,"7" ,"Level" ,"label" ) );
				this.Rows.Add( R( "t8" ,"8" ,"Total Kills" ,"label" ) );
				this.Rows.Add( R( "t9" ,"9" ,"Raises your maximum life." ,"upgrade life" ) );
				this.Rows.Add( R( "t10" ,"10" ,"Raises your maximum stamina." ,"upgrade stamina" ) );
				this.Rows.Add( R( "t11" ,"11" ,"Raises your attack power." ,"upgrade attack" ) );
				this.Rows.Add( R( "t12" ,"12" ,"Raises your technique. Stronger weapons need more technique." ,"upgrade technique" ) );
				this.Rows.Add( R( "t13" ,"13" ,"Upgrade" ,"label" ) );
				this.Rows.Add( R( "t14" ,"14" ,"Points" ,"points label prefix" ) );
				this.Rows.Add( R( "t15" ,"15" ,"Skills" ,"label" ) );
				this.Rows.Add( R( "t16" ,"16" ,"Settings" ,"label" ) );
				this.Rows.Add( R( "t17" ,"17" ,"Learn this skill?" ,"skill confirm" ) );
				this.Rows.Add( R( "t18" ,"18" ,": learned!" ,"after skill name in the bought toast" ) );
				this.Rows.Add( R( "t19" ,"19" ,"Back" ,"label" ) );
				this.Rows.Add( R( "t20" ,"20" ,"Next" ,"label" ) );
				this.Rows.Add( R( "t21" ,"21" ,"Retry" ,"label" ) );
				this.Rows.Add( R( "t22" ,"22" ,"Weapons" ,"label" ) );
				this.Rows.Add( R( "t23" ,"23" ,"Online" ,"label" ) );
				this.Rows.Add( R( "t24" ,"24" ,"Battle Log" ,"label" ) );
				this.Rows.Add( R( "t25" ,"25" ,"Check" ,"action label" ) );
				this.Rows.Add( R( "t38" ,"38" ,"Free Play" ,"banner without a mission" ) );
				this.Rows.Add( R( "t40" ,"40" ,"Arrives in 999" ,"delivery countdown, 999 = time" ) );
				this.Rows.Add( R( "t43" ,"43" ,"Delivery takes 999 min." ,"999 = minutes" ) );
				this.Rows.Add( R( "t45" ,"45" ,"New items are in the shop!" ,"new shop items toast" ) );
				this.Rows.Add( R( "t46" ,"46" ,"The police are coming!" ,"police called" ) );
				this.Rows.Add( R( "t52" ,"52" ,"999 of 888 has invaded!" ,"888 = school, 999 = name" ) );
				this.Rows.Add( R( "t54" ,"54" ,"Technique" ,"technique label" ) );
				this.Rows.Add( R( "t57" ,"57" ,"You got 999 points!" ,"999 = points" ) );
				this.Rows.Add( R( "t58" ,"58" ,"Next gift in 999" ,"999 = time" ) );
				this.Rows.Add( R( "t59" ,"59" ,"You beat 999 of 888!" ,"888 = school, 999 = name" ) );
				this.Rows.Add( R( "t60" ,"60" ,"Battle with 999 of 888:" ,"battle log line" ) );
				this.Rows.Add( R( "t61" ,"61" ,"WIN" ,"battle log win" ) );
				this.Rows.Add( R( "t62" ,"62" ,"LOSE" ,"battle log loss" ) );
				this.Rows.Add( R( "t79" ,"79" ,"999 has arrived!" ,"delivery done, 999 = item" ) );
				this.Rows.Add( R( "t80" ,"80" ,"Parts" ,"avatar parts title" ) );
				this.Rows.Add( R( "t83" ,"83" ,"Your technique is too low for this weapon." ,"weapon locked" ) );
				this.Rows.Add( R( "t85" ,"85" ,"Equipped 999" ,"999 = avatar part" ) );
				this.Rows.Add( R( "t86" ,"86" ,"Back to default" ,"avatar part removed" ) );
				this.Rows.Add( R( "t87" ,"87" ,"Unlocked" ,"avatar part unlocked" ) );
			}

			// Builds a row whose language columns all carry the English text.
			static TextListRow R( String id, String messageID, String en, String info )
			{
				// Passes en for all eleven language columns and puts info last, so every language
				// shows the English text; a row with real translations would have to call the
				// TextListRow constructor directly.
				return new TextListRow( id, messageID, en, en, en, en, en, en, en, en, en, en, en, info );
			}
	
			/// <summary>
			/// Enum.Parse also accepts a number and reads it as an ordinal, so "38" returns row t79
			/// (ordinal 38), not message 38; pass "t38" to get that message.
			/// </summary>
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
			
			/// <summary>
			/// Indexes Rows by the member's ordinal, exactly as GetRow(rowIds) does.
			/// </summary>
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
			
			/// <summary>
			/// Looks up by ordinal with no parsing: rowIds.t40 is ordinal 26, so it returns
			/// Rows[26], whose text is "Arrives in 999".
			/// </summary>
			public TextListRow GetRow( rowIds in_RowID ) 
			{ 
				TextListRow row = null; 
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
			
			/// <summary>
			/// Parses the name the same way as GetGenRow(String), including reading numeric strings
			/// as ordinals, but returns the concrete TextListRow type.
			/// </summary>
			public TextListRow GetRow( String in_RowString ) 
			{ 
				TextListRow row = null; 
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
			
		}; // TextList
}
