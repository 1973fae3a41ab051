namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the missions, reached through Instance. A mission opens when every mission of group _UnlockGroupe is cleared, so each one opens the next; _Type is the MissionTarget.MissionClearType of its goal.
		/// </summary>
		public sealed class Mission : IGoogle2uDB
		{
			public enum rowIds
			{
						t1,t2,t3,t4,t5,t6
			}
			public String[] rowNames = { "t1","t2","t3","t4","t5","t6" };

			private class NestedMission { static internal readonly Mission instance = new Mission(); }
			
			public static Mission Instance { get { return NestedMission.instance; } }
			
			public List<MissionRow> Rows = new List<MissionRow>();
			
			private Mission()
			{
				//  ID ,MissionID ,GroupeID ,UnlockGroupe ,RcmLevel ,_en ,_Info_En ,Difficulty ,LoadSceneName ,EventScene ,Type ,atkNameLock
				this.Rows.Add( R( "t1" ,"1" ,"1" ,"0" ,"1" ,"Find the Gym" ,"Follow the arrow and get to the gym." ,"1" ,"Mission01" ,"e1" ,"1" ,"none" ) );
				this.Rows.Add( R( "t2" ,"2" ,"2" ,"1" ,"2" ,"Beat the Bully" ,"A bully is picking on the others. Beat him." ,"1" ,"Mission02" ,"e1" ,"2" ,"none" ) );
				this.Rows.Add( R( "t3" ,"3" ,"3" ,"2" ,"3" ,"Deliver the Ball" ,"Carry the ball to the goal on the sports field." ,"2" ,"Mission03" ,"e1" ,"3" ,"none" ) );
				this.Rows.Add( R( "t4" ,"4" ,"4" ,"3" ,"4" ,"Break the Statue" ,"Smash the statue in the courtyard." ,"2" ,"Mission04" ,"e1" ,"5" ,"none" ) );
				this.Rows.Add( R( "t5" ,"5" ,"5" ,"4" ,"5" ,"Clean the Hallway" ,"Wipe every dirty spot in the hallway with the cloth." ,"3" ,"Mission05" ,"e1" ,"8" ,"none" ) );
				this.Rows.Add( R( "t6" ,"6" ,"6" ,"5" ,"6" ,"Penalty Kick" ,"Kick the ball past the goalkeeper." ,"3" ,"Mission06" ,"e1" ,"3" ,"none" ) );
			}

			// Builds a row whose title and info columns all carry the English text.
			static MissionRow R( String id, String missionID, String groupeID, String unlockGroupe, String rcmLevel, String en, String info, String difficulty, String loadSceneName, String eventScene, String type, String atkNameLock )
			{
				return new MissionRow( id, missionID, groupeID, unlockGroupe, rcmLevel, en, en, en, en, en, en, en, en, en, en, en,
					info, info, info, info, info, info, info, info, info, info, info, difficulty, loadSceneName, eventScene, type, atkNameLock );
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
			
			public MissionRow GetRow( rowIds in_RowID ) 
			{ 
				MissionRow row = null; 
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
			
			public MissionRow GetRow( String in_RowString ) 
			{ 
				MissionRow row = null; 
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
			
		}; // Mission
}
