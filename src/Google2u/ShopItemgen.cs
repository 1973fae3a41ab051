namespace Google2u
{
	using System;
	using System.Globalization;
	using System.Collections.Generic;
	using UnityEngine;
	
		/// <summary>
		/// Read-only table of the weapons, reached through Instance. _itemID is also the index into WeaponListManager.weaponList; release 1 weapons are owned from the start, isShopItem 1 ones are bought in the shop and delivered after deliveryTime minutes.
		/// </summary>
		public sealed class ShopItem : IGoogle2uDB
		{
			public enum rowIds
			{
						t0,t1,t2,t3,t4,t5
			}
			public String[] rowNames = { "t0","t1","t2","t3","t4","t5" };

			private class NestedShopItem { static internal readonly ShopItem instance = new ShopItem(); }
			
			public static ShopItem Instance { get { return NestedShopItem.instance; } }
			
			public List<ShopItemRow> Rows = new List<ShopItemRow>();
			
			private ShopItem()
			{
				//  ID ,itemID ,_en ,_en_info ,price ,unlockMission ,type ,deliveryTime ,isOnline ,techniqueMin ,isShopItem ,damage ,priceValue ,rate ,staminaCost ,hitSoundID ,recoilSoundID ,defSoundID ,hitEffectID ,isEnabled ,order ,release
				this.Rows.Add( R( "t0" ,"0" ,"Bamboo Sword" ,"A kendo practice sword. Light and easy to swing." ,"0" ,"0" ,"0" ,"0" ,"1" ,"1" ,"0" ,"10" ,"0" ,"1" ,"10" ,"0" ,"1" ,"2" ,"0" ,"1" ,"0" ,"1" ) );
				this.Rows.Add( R( "t1" ,"1" ,"Broom" ,"Made for sweeping, good for swinging." ,"0" ,"0" ,"0" ,"0" ,"1" ,"1" ,"0" ,"8" ,"0" ,"1" ,"8" ,"0" ,"1" ,"2" ,"0" ,"1" ,"1" ,"1" ) );
				this.Rows.Add( R( "t2" ,"2" ,"Baseball Bat" ,"A wooden bat from the baseball club." ,"0" ,"0" ,"0" ,"0" ,"1" ,"1" ,"0" ,"15" ,"0" ,"1" ,"12" ,"0" ,"1" ,"2" ,"0" ,"1" ,"2" ,"1" ) );
				this.Rows.Add( R( "t3" ,"3" ,"Iron Pipe" ,"Heavy and hard. Needs a skilled hand." ,"0" ,"0" ,"0" ,"0" ,"1" ,"5" ,"0" ,"25" ,"0" ,"1" ,"20" ,"0" ,"1" ,"2" ,"0" ,"1" ,"3" ,"1" ) );
				this.Rows.Add( R( "t4" ,"4" ,"Golf Club" ,"A long reach and a sharp swing." ,"100" ,"0" ,"0" ,"5" ,"1" ,"2" ,"1" ,"18" ,"100" ,"1" ,"12" ,"0" ,"1" ,"2" ,"0" ,"1" ,"4" ,"2" ) );
				this.Rows.Add( R( "t5" ,"5" ,"Electric Guitar" ,"Loud in every sense." ,"300" ,"0" ,"0" ,"10" ,"1" ,"3" ,"1" ,"30" ,"300" ,"1" ,"25" ,"0" ,"1" ,"2" ,"0" ,"1" ,"5" ,"2" ) );
			}

			// Builds a row whose name and info columns all carry the English text.
			static ShopItemRow R( String id, String itemID, String en, String info, String price, String unlockMission, String type, String deliveryTime, String isOnline, String techniqueMin, String isShopItem, String damage, String priceValue, String rate, String staminaCost, String hitSoundID, String recoilSoundID, String defSoundID, String hitEffectID, String isEnabled, String order, String release )
			{
				return new ShopItemRow( id, itemID, en, en, en, en, en, en, en, en, en, en, en, info, info, info, info, info, info, info, info, info, info, info,
					price, unlockMission, type, deliveryTime, isOnline, techniqueMin, isShopItem, damage, priceValue, rate, staminaCost, hitSoundID, recoilSoundID, defSoundID, hitEffectID, isEnabled, order, release );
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
			
			public ShopItemRow GetRow( rowIds in_RowID ) 
			{ 
				ShopItemRow row = null; 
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
			
			public ShopItemRow GetRow( String in_RowString ) 
			{ 
				ShopItemRow row = null; 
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
			
		}; // ShopItem
}
