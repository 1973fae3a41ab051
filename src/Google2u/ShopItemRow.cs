/*
 * Holds one row of a shop item table: an item ID, names and descriptions in several languages, and
 * numeric settings such as price, unlock mission, sound and effect IDs, display flags, sort order
 * and release. The constructor receives every cell as a string. It trims the text cells and parses
 * the numeric cells with the invariant culture; when a cell does not parse, it logs an error and
 * leaves that field at zero. After construction the row can be read back as text in three ways: by
 * column position through the indexer or GetStringDataByIndex, by column name through
 * GetStringData, or as one combined string through ToString. GetStringData uses a name-to-position
 * map that is built once and shared by all rows. The positions 0 to 40 in both switches, the name
 * map, the pair order in ToString and Length all follow the same column order, so a column that is
 * added or moved must be changed in all of them.
 */
namespace Google2u
{
	using System; 
	using UnityEngine;
	using Google2u;
	using System.Collections.Generic;
	/// <summary>
	/// Marked Serializable so Unity serializes the public fields. The fields are public and
	/// mutable, so the accessors return whatever values the fields hold when they are called,
	/// including changes made after construction.
	/// </summary>
	[Serializable]
	public class ShopItemRow : IGoogle2uRow
	{
		///<summary>アイテムのID</summary>
		public int _itemID;

		///<summary>English Name</summary>
		public string _en;

		///<summary>Japanese Name</summary>
		public string _ja;

		///<summary>Chinese Name</summary>
		public string _zh;

		///<summary>Korean Name</summary>
		public string _ko;

		///<summary>Russian Name</summary>
		public string _ru;

		///<summary>German Name</summary>
		public string _de;

		///<summary>French Name</summary>
		public string _fr;

		///<summary>Italian Name</summary>
		public string _it;

		///<summary>Thai Name</summary>
		public string _th;

		///<summary>Chinese (China) Name</summary>
		public string _zh_cn;

		///<summary>Chinese (Taiwan) Name</summary>
		public string _zh_tw;

		///<summary>アイテム説明(英語)</summary>
		public string _en_info;

		///<summary>アイテム説明(日本語)</summary>
		public string _ja_info;

		///<summary>アイテム説明(中国語)</summary>
		public string _zh_info;

		///<summary>アイテム説明(韓国語)</summary>
		public string _ko_info;

		///<summary>アイテム説明(ロシア語)</summary>
		public string _ru_info;

		///<summary>アイテム説明(ドイツ語)</summary>
		public string _de_info;

		///<summary>アイテム説明(フランス語)</summary>
		public string _fr_info;

		///<summary>アイテム説明(イタリア語)</summary>
		public string _it_info;

		///<summary>アイテム説明(タイ語)</summary>
		public string _th_info;

		///<summary>アイテム説明(簡体字)</summary>
		public string _zh_cn_info;

		///<summary>アイテム説明(繁体字)</summary>
		public string _zh_tw_info;

		///<summary>アイテム値段</summary>
		public int _price;

		///<summary>解禁ミッション</summary>
		public int _unlockMission;

		///<summary>アイテム種類</summary>
		public int _type;

		///<summary>納品時間</summary>
		public int _deliveryTime;

		///<summary>現在の商品ですか？true:1,false:0</summary>
		public int _isOnline;

		///<summary>最低限必要なLV</summary>
		public int _techniqueMin;

		///<summary>現在 商店で売っているアイテム or 購入不可。</summary>
		public int _isShopItem;

		///<summary>攻撃力</summary>
		public int _damage;

		///<summary>原価</summary>
		public int _priceValue;

		///<summary>与ダメ低下率</summary>
		public float _rate;

		///<summary>攻撃スタミナ</summary>
		public int _staminaCost;

		///<summary>ヒットSE</summary>
		public int _hitSoundID;

		///<summary>はじきSE</summary>
		public int _recoilSoundID;

		///<summary>防御SE</summary>
		public int _defSoundID;

		///<summary>ヒットエフェクト</summary>
		public int _hitEffectID;

		///<summary>アイテム表示フラグか？</summary>
		public int _isEnabled;

		///<summary>商品並び替え順番</summary>
		public int _order;

		///<summary>リリースID（アプリのバージョン）</summary>
		public int _release;

		/// <summary>
		/// Each argument fills the field of the same name. Text arguments must not be null, because
		/// Trim is called on each of them and a null would throw NullReferenceException. Numeric
		/// arguments never throw: a bad value is logged and the field keeps its default.
		/// </summary>
		public ShopItemRow(string __ID,string __itemID,string __en,string __ja,string __zh,string __ko,string __ru,string __de,string __fr,string __it,string __th,string __zh_cn,string __zh_tw,string __en_info,string __ja_info,string __zh_info,string __ko_info,string __ru_info,string __de_info,string __fr_info,string __it_info,string __th_info,string __zh_cn_info,string __zh_tw_info,string __price,string __unlockMission,string __type,string __deliveryTime,string __isOnline,string __techniqueMin,string __isShopItem,string __damage,string __priceValue,string __rate,string __staminaCost,string __hitSoundID,string __recoilSoundID,string __defSoundID,string __hitEffectID,string __isEnabled,string __order,string __release )
		{
			int itemIDInt;
			// NumberStyles.Any with the invariant culture accepts surrounding whitespace, a sign,
			// parentheses, a comma as thousands separator, a decimal point with a zero fraction,
			// and an exponent. So " 1,200 " gives 1200 and "1.0" gives 1. By contrast "1.5",
			// "abc", an empty cell or a value above int.MaxValue all fail.
			if(int.TryParse(__itemID, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out itemIDInt))
			{
				_itemID = itemIDInt;
			}
			else
			{
				// On failure the field stays at 0, the default for an int field, and construction
				// goes on with the next column. Only the log shows that the 0 came from a bad
				// cell, because 0 can also be a real value.
				UnityEngine.Debug.LogError("Failed To Convert _itemID string: " + __itemID + " to int");
			}
			// Trim removes leading and trailing whitespace, including line breaks, so a cell such
			// as "  Sword\n" is stored as "Sword". Spaces and line breaks inside the text are
			// kept.
			_en = __en.Trim();
			_ja = __ja.Trim();
			_zh = __zh.Trim();
			_ko = __ko.Trim();
			_ru = __ru.Trim();
			_de = __de.Trim();
			_fr = __fr.Trim();
			_it = __it.Trim();
			_th = __th.Trim();
			_zh_cn = __zh_cn.Trim();
			_zh_tw = __zh_tw.Trim();
			_en_info = __en_info.Trim();
			_ja_info = __ja_info.Trim();
			_zh_info = __zh_info.Trim();
			_ko_info = __ko_info.Trim();
			_ru_info = __ru_info.Trim();
			_de_info = __de_info.Trim();
			_fr_info = __fr_info.Trim();
			_it_info = __it_info.Trim();
			_th_info = __th_info.Trim();
			_zh_cn_info = __zh_cn_info.Trim();
			_zh_tw_info = __zh_tw_info.Trim();
			// Uses the same parse-or-log pattern as _itemID, and every int column below follows
			// it. A failure only affects its own field.
			int priceInt;
			if(int.TryParse(__price, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out priceInt))
			{
				_price = priceInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _price string: " + __price + " to int");
			}
			int unlockMissionInt;
			if(int.TryParse(__unlockMission, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out unlockMissionInt))
			{
				_unlockMission = unlockMissionInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _unlockMission string: " + __unlockMission + " to int");
			}
			int typeInt;
			if(int.TryParse(__type, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out typeInt))
			{
				_type = typeInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _type string: " + __type + " to int");
			}
			int deliveryTimeInt;
			if(int.TryParse(__deliveryTime, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out deliveryTimeInt))
			{
				_deliveryTime = deliveryTimeInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _deliveryTime string: " + __deliveryTime + " to int");
			}
			int isOnlineInt;
			// Stored as parsed with no range check, so a cell holding 2 or -1 is kept as that
			// value even though the field is described as 0 or 1.
			if(int.TryParse(__isOnline, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out isOnlineInt))
			{
				_isOnline = isOnlineInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _isOnline string: " + __isOnline + " to int");
			}
			int techniqueMinInt;
			if(int.TryParse(__techniqueMin, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out techniqueMinInt))
			{
				_techniqueMin = techniqueMinInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _techniqueMin string: " + __techniqueMin + " to int");
			}
			int isShopItemInt;
			if(int.TryParse(__isShopItem, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out isShopItemInt))
			{
				_isShopItem = isShopItemInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _isShopItem string: " + __isShopItem + " to int");
			}
			int damageInt;
			if(int.TryParse(__damage, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out damageInt))
			{
				_damage = damageInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _damage string: " + __damage + " to int");
			}
			int priceValueInt;
			if(int.TryParse(__priceValue, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out priceValueInt))
			{
				_priceValue = priceValueInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _priceValue string: " + __priceValue + " to int");
			}
			float rateFloat;
			// This is the only float column. With the invariant culture the dot is the decimal
			// separator and the comma is a thousands separator. So "0.75" gives 0.75, but "0,75"
			// gives 75.
			if(float.TryParse(__rate, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out rateFloat))
			{
				_rate = rateFloat;
			}
			else
			{
				// A failed parse leaves _rate at 0f.
				UnityEngine.Debug.LogError("Failed To Convert _rate string: " + __rate + " to float");
			}
			int staminaCostInt;
			if(int.TryParse(__staminaCost, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out staminaCostInt))
			{
				_staminaCost = staminaCostInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _staminaCost string: " + __staminaCost + " to int");
			}
			int hitSoundIDInt;
			if(int.TryParse(__hitSoundID, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out hitSoundIDInt))
			{
				_hitSoundID = hitSoundIDInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _hitSoundID string: " + __hitSoundID + " to int");
			}
			int recoilSoundIDInt;
			if(int.TryParse(__recoilSoundID, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out recoilSoundIDInt))
			{
				_recoilSoundID = recoilSoundIDInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _recoilSoundID string: " + __recoilSoundID + " to int");
			}
			int defSoundIDInt;
			if(int.TryParse(__defSoundID, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out defSoundIDInt))
			{
				_defSoundID = defSoundIDInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _defSoundID string: " + __defSoundID + " to int");
			}
			int hitEffectIDInt;
			if(int.TryParse(__hitEffectID, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out hitEffectIDInt))
			{
				_hitEffectID = hitEffectIDInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _hitEffectID string: " + __hitEffectID + " to int");
			}
			int isEnabledInt;
			if(int.TryParse(__isEnabled, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out isEnabledInt))
			{
				_isEnabled = isEnabledInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _isEnabled string: " + __isEnabled + " to int");
			}
			int orderInt;
			if(int.TryParse(__order, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out orderInt))
			{
				_order = orderInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _order string: " + __order + " to int");
			}
			int releaseInt;
			// This is the last column parsed. After it, every numeric field holds either its
			// parsed value or its default.
			if(int.TryParse(__release, System.Globalization.NumberStyles.Any , System.Globalization.CultureInfo.InvariantCulture, out releaseInt))
			{
				_release = releaseInt;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _release string: " + __release + " to int");
			}
		}

		/// <summary>
		/// Reports 41 columns, matching the positions 0 to 40 that GetStringDataByIndex and
		/// GetStringData handle.
		/// </summary>
		public int Length
		{
			get
			{
				return 41;
			}
		}
		/// <summary>
		/// Read-only positional access. For example, row[23] returns the same text as
		/// GetStringDataByIndex(23), the price.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Maps a column position to that field's value as text. Positions follow the field
		/// declaration order: 0 is the item ID, 1 to 11 are the names, 12 to 22 are the
		/// descriptions, and 23 to 40 are the numeric settings.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			// Stays empty for any index outside 0 to 40, such as -1 or 41, so an out-of-range
			// position returns an empty string and does not throw.
			string value = string.Empty;
			switch ( index )
			{
				case 0:
					// Ints are formatted with the parameterless ToString, which uses the current
					// culture, while the constructor parsed them with the invariant culture.
					value = _itemID.ToString();
					break;
				case 1:
					// ToString on a string returns that same string. A null field, which can only
					// happen if the field is set to null after construction, would throw here.
					value = _en.ToString();
					break;
				case 2:
					value = _ja.ToString();
					break;
				case 3:
					value = _zh.ToString();
					break;
				case 4:
					value = _ko.ToString();
					break;
				case 5:
					value = _ru.ToString();
					break;
				case 6:
					value = _de.ToString();
					break;
				case 7:
					value = _fr.ToString();
					break;
				case 8:
					value = _it.ToString();
					break;
				case 9:
					value = _th.ToString();
					break;
				case 10:
					value = _zh_cn.ToString();
					break;
				case 11:
					value = _zh_tw.ToString();
					break;
				case 12:
					value = _en_info.ToString();
					break;
				case 13:
					value = _ja_info.ToString();
					break;
				case 14:
					value = _zh_info.ToString();
					break;
				case 15:
					value = _ko_info.ToString();
					break;
				case 16:
					value = _ru_info.ToString();
					break;
				case 17:
					value = _de_info.ToString();
					break;
				case 18:
					value = _fr_info.ToString();
					break;
				case 19:
					value = _it_info.ToString();
					break;
				case 20:
					value = _th_info.ToString();
					break;
				case 21:
					value = _zh_cn_info.ToString();
					break;
				case 22:
					value = _zh_tw_info.ToString();
					break;
				case 23:
					value = _price.ToString();
					break;
				case 24:
					value = _unlockMission.ToString();
					break;
				case 25:
					value = _type.ToString();
					break;
				case 26:
					value = _deliveryTime.ToString();
					break;
				case 27:
					value = _isOnline.ToString();
					break;
				case 28:
					value = _techniqueMin.ToString();
					break;
				case 29:
					value = _isShopItem.ToString();
					break;
				case 30:
					value = _damage.ToString();
					break;
				case 31:
					value = _priceValue.ToString();
					break;
				case 32:
					// _rate is formatted with the current culture, so its decimal separator
					// follows the device settings. For example, 0.75 reads back as "0,75" under a
					// culture that uses a comma.
					value = _rate.ToString();
					break;
				case 33:
					value = _staminaCost.ToString();
					break;
				case 34:
					value = _hitSoundID.ToString();
					break;
				case 35:
					value = _recoilSoundID.ToString();
					break;
				case 36:
					value = _defSoundID.ToString();
					break;
				case 37:
					value = _hitEffectID.ToString();
					break;
				case 38:
					value = _isEnabled.ToString();
					break;
				case 39:
					value = _order.ToString();
					break;
				case 40:
					value = _release.ToString();
					break;
			}
			return value;
		}

		/// <summary>
		/// Maps column names to positions. It is static, so all rows share one map, and it stays
		/// null until the first GetStringData call with a non-null name builds it.
		/// </summary>
		static Dictionary<string, int> columnIndexByName;
		/// <summary>
		/// Looks up a column by its field name without the leading underscore and returns the same
		/// text that GetStringDataByIndex gives for that position.
		/// </summary>
		public string GetStringData(string colID)
		{
			string value = string.Empty;
			// A null name returns the empty string at once and skips the map.
			// Dictionary.TryGetValue would throw ArgumentNullException on a null key.
			if ( colID != null )
			{
					// Built with capacity 41, one entry per column. Each position here must match
					// the switch below and the one in GetStringDataByIndex.
					if(columnIndexByName==null) { columnIndexByName = new Dictionary<string, int>(41) { { "itemID", 0 }, { "en", 1 }, { "ja", 2 }, { "zh", 3 }, { "ko", 4 }, { "ru", 5 }, { "de", 6 }, { "fr", 7 }, { "it", 8 }, { "th", 9 }, { "zh_cn", 10 }, { "zh_tw", 11 }, { "en_info", 12 }, { "ja_info", 13 }, { "zh_info", 14 }, { "ko_info", 15 }, { "ru_info", 16 }, { "de_info", 17 }, { "fr_info", 18 }, { "it_info", 19 }, { "th_info", 20 }, { "zh_cn_info", 21 }, { "zh_tw_info", 22 }, { "price", 23 }, { "unlockMission", 24 }, { "type", 25 }, { "deliveryTime", 26 }, { "isOnline", 27 }, { "techniqueMin", 28 }, { "isShopItem", 29 }, { "damage", 30 }, { "priceValue", 31 }, { "rate", 32 }, { "staminaCost", 33 }, { "hitSoundID", 34 }, { "recoilSoundID", 35 }, { "defSoundID", 36 }, { "hitEffectID", 37 }, { "isEnabled", 38 }, { "order", 39 }, { "release", 40 } }; }
					int index;
					// The default string comparer is ordinal and case-sensitive. So "price" finds
					// position 23, but "Price" or " price" find nothing and the method returns the
					// empty string.
					if(columnIndexByName.TryGetValue(colID,out index)) 
					{
						// Repeats the positional switch of GetStringDataByIndex, so for example
						// GetStringData("rate") and GetStringDataByIndex(32) return the same text.
						switch(index)
						{
							case 0:
								value = _itemID.ToString();
								break;
							case 1:
								value = _en.ToString();
								break;
							case 2:
								value = _ja.ToString();
								break;
							case 3:
								value = _zh.ToString();
								break;
							case 4:
								value = _ko.ToString();
								break;
							case 5:
								value = _ru.ToString();
								break;
							case 6:
								value = _de.ToString();
								break;
							case 7:
								value = _fr.ToString();
								break;
							case 8:
								value = _it.ToString();
								break;
							case 9:
								value = _th.ToString();
								break;
							case 10:
								value = _zh_cn.ToString();
								break;
							case 11:
								value = _zh_tw.ToString();
								break;
							case 12:
								value = _en_info.ToString();
								break;
							case 13:
								value = _ja_info.ToString();
								break;
							case 14:
								value = _zh_info.ToString();
								break;
							case 15:
								value = _ko_info.ToString();
								break;
							case 16:
								value = _ru_info.ToString();
								break;
							case 17:
								value = _de_info.ToString();
								break;
							case 18:
								value = _fr_info.ToString();
								break;
							case 19:
								value = _it_info.ToString();
								break;
							case 20:
								value = _th_info.ToString();
								break;
							case 21:
								value = _zh_cn_info.ToString();
								break;
							case 22:
								value = _zh_tw_info.ToString();
								break;
							case 23:
								value = _price.ToString();
								break;
							case 24:
								value = _unlockMission.ToString();
								break;
							case 25:
								value = _type.ToString();
								break;
							case 26:
								value = _deliveryTime.ToString();
								break;
							case 27:
								value = _isOnline.ToString();
								break;
							case 28:
								value = _techniqueMin.ToString();
								break;
							case 29:
								value = _isShopItem.ToString();
								break;
							case 30:
								value = _damage.ToString();
								break;
							case 31:
								value = _priceValue.ToString();
								break;
							case 32:
								// Same current-culture formatting of _rate as in
								// GetStringDataByIndex.
								value = _rate.ToString();
								break;
							case 33:
								value = _staminaCost.ToString();
								break;
							case 34:
								value = _hitSoundID.ToString();
								break;
							case 35:
								value = _recoilSoundID.ToString();
								break;
							case 36:
								value = _defSoundID.ToString();
								break;
							case 37:
								value = _hitEffectID.ToString();
								break;
							case 38:
								value = _isEnabled.ToString();
								break;
							case 39:
								value = _order.ToString();
								break;
							case 40:
								value = _release.ToString();
								break;
						}
					}
			}
			// Empty when the name was null or not in the map.
			return value;
		}

		/// <summary>
		/// ToString of class
		/// </summary>
		public override string ToString()
		{
			// Joins every column as "{name : value} " in position order. For item 5 named "Sword"
			// the result starts "{itemID : 5} {en : Sword} ". Each += builds a new string, so one
			// call creates 41 intermediate strings.
			string str = string.Empty;
			// The labels here match the keys in columnIndexByName, so a label from this output can
			// be passed to GetStringData.
			str += "{itemID : " + _itemID.ToString() + "} ";
			str += "{en : " + _en.ToString() + "} ";
			str += "{ja : " + _ja.ToString() + "} ";
			str += "{zh : " + _zh.ToString() + "} ";
			str += "{ko : " + _ko.ToString() + "} ";
			str += "{ru : " + _ru.ToString() + "} ";
			str += "{de : " + _de.ToString() + "} ";
			str += "{fr : " + _fr.ToString() + "} ";
			str += "{it : " + _it.ToString() + "} ";
			str += "{th : " + _th.ToString() + "} ";
			str += "{zh_cn : " + _zh_cn.ToString() + "} ";
			str += "{zh_tw : " + _zh_tw.ToString() + "} ";
			str += "{en_info : " + _en_info.ToString() + "} ";
			str += "{ja_info : " + _ja_info.ToString() + "} ";
			str += "{zh_info : " + _zh_info.ToString() + "} ";
			str += "{ko_info : " + _ko_info.ToString() + "} ";
			str += "{ru_info : " + _ru_info.ToString() + "} ";
			str += "{de_info : " + _de_info.ToString() + "} ";
			str += "{fr_info : " + _fr_info.ToString() + "} ";
			str += "{it_info : " + _it_info.ToString() + "} ";
			str += "{th_info : " + _th_info.ToString() + "} ";
			str += "{zh_cn_info : " + _zh_cn_info.ToString() + "} ";
			str += "{zh_tw_info : " + _zh_tw_info.ToString() + "} ";
			str += "{price : " + _price.ToString() + "} ";
			str += "{unlockMission : " + _unlockMission.ToString() + "} ";
			str += "{type : " + _type.ToString() + "} ";
			str += "{deliveryTime : " + _deliveryTime.ToString() + "} ";
			str += "{isOnline : " + _isOnline.ToString() + "} ";
			str += "{techniqueMin : " + _techniqueMin.ToString() + "} ";
			str += "{isShopItem : " + _isShopItem.ToString() + "} ";
			str += "{damage : " + _damage.ToString() + "} ";
			str += "{priceValue : " + _priceValue.ToString() + "} ";
			// _rate is formatted with the current culture here too, as in the accessors.
			str += "{rate : " + _rate.ToString() + "} ";
			str += "{staminaCost : " + _staminaCost.ToString() + "} ";
			str += "{hitSoundID : " + _hitSoundID.ToString() + "} ";
			str += "{recoilSoundID : " + _recoilSoundID.ToString() + "} ";
			str += "{defSoundID : " + _defSoundID.ToString() + "} ";
			str += "{hitEffectID : " + _hitEffectID.ToString() + "} ";
			str += "{isEnabled : " + _isEnabled.ToString() + "} ";
			str += "{order : " + _order.ToString() + "} ";
			// The last pair also ends with a space, so the result always ends with "} ".
			str += "{release : " + _release.ToString() + "} ";
			return str;
		}
	}
}
