namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the avatar parts, reached through Instance. _itemType is the category: 0 eyes, 4 head, 6 back, 7 hands (a pair), 12 hair (16 is the default hair), 100 tops, 101 bottoms, 102 face, 1000 skin.
		/// </summary>
		public sealed class AccessoriesList : IGoogle2uDB
		{
			public enum rowIds
			{
						t1,t2,t3,t4,t5,t6,t7,t8,t16,t17,t18,t20,t21,t22,t23,t24,t25,t26,t27
			}
			public String[] rowNames = { "t1","t2","t3","t4","t5","t6","t7","t8","t16","t17","t18","t20","t21","t22","t23","t24","t25","t26","t27" };

			private class NestedAccessoriesList { static internal readonly AccessoriesList instance = new AccessoriesList(); }
			
			public static AccessoriesList Instance { get { return NestedAccessoriesList.instance; } }
			
			public List<AccessoriesListRow> Rows = new List<AccessoriesListRow>();
			
			private AccessoriesList()
			{
				//  ID ,avterID ,_en (every language) ,itemType ,isEnabled
				this.Rows.Add( R( "t1" ,"1" ,"School Cap" ,"4" ,"1" ) );
				this.Rows.Add( R( "t2" ,"2" ,"Bunny Ears" ,"4" ,"1" ) );
				this.Rows.Add( R( "t3" ,"3" ,"Round Glasses" ,"0" ,"1" ) );
				this.Rows.Add( R( "t4" ,"4" ,"Sunglasses" ,"0" ,"1" ) );
				this.Rows.Add( R( "t5" ,"5" ,"School Bag" ,"6" ,"1" ) );
				this.Rows.Add( R( "t6" ,"6" ,"Angel Wings" ,"6" ,"1" ) );
				this.Rows.Add( R( "t7" ,"7" ,"Boxing Gloves" ,"7" ,"1" ) );
				this.Rows.Add( R( "t8" ,"8" ,"Work Gloves" ,"7" ,"1" ) );
				this.Rows.Add( R( "t16" ,"16" ,"Default Hair" ,"12" ,"1" ) );
				this.Rows.Add( R( "t17" ,"17" ,"Ponytail" ,"12" ,"1" ) );
				this.Rows.Add( R( "t18" ,"18" ,"Afro" ,"12" ,"1" ) );
				this.Rows.Add( R( "t20" ,"20" ,"Gym Shirt" ,"100" ,"1" ) );
				this.Rows.Add( R( "t21" ,"21" ,"Blazer" ,"100" ,"1" ) );
				this.Rows.Add( R( "t22" ,"22" ,"Gym Shorts" ,"101" ,"1" ) );
				this.Rows.Add( R( "t23" ,"23" ,"Jeans" ,"101" ,"1" ) );
				this.Rows.Add( R( "t24" ,"24" ,"Smiling Face" ,"102" ,"1" ) );
				this.Rows.Add( R( "t25" ,"25" ,"Angry Face" ,"102" ,"1" ) );
				this.Rows.Add( R( "t26" ,"26" ,"Tanned Skin" ,"1000" ,"1" ) );
				this.Rows.Add( R( "t27" ,"27" ,"Pale Skin" ,"1000" ,"1" ) );
			}

			// Builds a row whose language columns all carry the English name.
			static AccessoriesListRow R( String id, String avterID, String en, String itemType, String isEnabled )
			{
				return new AccessoriesListRow( id, avterID, en, en, en, en, en, en, en, en, en, en, en, itemType, isEnabled );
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
			
			public AccessoriesListRow GetRow( rowIds in_RowID ) 
			{ 
				AccessoriesListRow row = null; 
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
			
			public AccessoriesListRow GetRow( String in_RowString ) 
			{ 
				AccessoriesListRow row = null; 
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
			
		}; // AccessoriesList
}
