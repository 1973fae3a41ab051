/*
 * Holds one table row: an integer ID column, eleven per-language text columns and two integer
 * columns. The constructor parses the integer columns and trims the text ones. Values can then be
 * read back by position (the indexer or GetStringDataByIndex) or by column name (GetStringData).
 * Both lookups return an empty string for an unknown key. ToString joins every column into one
 * line for logging.
 */
using System;

namespace Google2u
{
	#region AccessoriesDB
    [Serializable]
	public class AccessoriesListRow : IGoogle2uRow
	{
		/// <summary>
		/// Integer columns keep their default 0 when their text fails to parse, because the
		/// constructor assigns them only on success.
		/// </summary>
		public int _avterID;
		/// <summary>
		/// Text columns follow a fixed order that matches indices 1 to 11 of GetStringDataByIndex;
		/// each is stored already trimmed.
		/// </summary>
		public string _en;
		public string _ja;
		public string _zh;
		public string _ko;
		public string _ru;
		public string _de;
		public string _fr;
		public string _it;
		public string _th;
		public string _zh_cn;
		public string _zh_tw;
		/// <summary>
		/// An empty cell for _itemType or _isEnabled fails to parse, so an error is logged and the
		/// field stays 0.
		/// </summary>
		public int _itemType;
		public int _isEnabled;
		
		public AccessoriesListRow(string __ID, string __avterID, string __en, string __ja, string __zh, string __ko, string __ru, string __de, string __fr, string __it, string __th, string __zh_cn, string __zh_tw, string __itemType, string __isEnabled)
		{
			int int_avterID;
			// NumberStyles.Any with the invariant culture accepts padded or formatted integers: "
			// 12 " gives 12, "1,000" gives 1000 and "3.0" gives 3. "3.5" fails because an int
			// cannot hold the fraction.
			if(int.TryParse(__avterID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out int_avterID))
			{
				_avterID = int_avterID;
			}else{
				// A parse failure only logs; no exception is thrown and construction carries on
				// with the remaining columns.
				UnityEngine.Debug.LogError("Failed To Convert _avterID string: " + __avterID + " to int");
			}
			// Every text argument must be non-null, since Trim is called on it directly.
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
			int int_itemType;
			if(int.TryParse(__itemType, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out int_itemType))
			{
				_itemType = int_itemType;
			}else{
				UnityEngine.Debug.LogError("Failed To Convert _itemType string: " + __itemType + " to int");
			}
			int int_isEnabled;
			if(int.TryParse(__isEnabled, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out int_isEnabled))
			{
				_isEnabled = int_isEnabled;
			}else{
				UnityEngine.Debug.LogError("Failed To Convert _isEnabled string: " + __isEnabled + " to int");
			}

		}

        //Easier to use by index
        public int Length { get { return 14; } }
		/// <summary>
		/// Delegates to GetStringDataByIndex, so an index outside 0 to 13 yields an empty string
		/// rather than an exception.
		/// </summary>
		public string this[int i]
		{
            get
            {
                return GetStringDataByIndex(i);
            }
		}

        /// <summary>
        /// Index order is avterID, the eleven language columns, then itemType and isEnabled; this
        /// matches the Length of 14.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            // Stays empty when no case matches, for example for index -1 or 14.
            string result = string.Empty;
            switch(index)
            {
                case 0:
                    result = _avterID.ToString();
                    break;
                case 1:
                    result = _en.ToString();
                    break;
                case 2:
                    result = _ja.ToString();
                    break;
                case 3:
                    result = _zh.ToString();
                    break;
                case 4:
                    result = _ko.ToString();
                    break;
                case 5:
                    result = _ru.ToString();
                    break;
                case 6:
                    result = _de.ToString();
                    break;
                case 7:
                    result = _fr.ToString();
                    break;
                case 8:
                    result = _it.ToString();
                    break;
                case 9:
                    result = _th.ToString();
                    break;
                case 10:
                    result = _zh_cn.ToString();
                    break;
                case 11:
                    result = _zh_tw.ToString();
                    break;
                case 12:
                    result = _itemType.ToString();
                    break;
                case 13:
                    result = _isEnabled.ToString();
                    break;            
            }
            return result;
        }

        /// <summary>
        /// Column names are the field names without the leading underscore, and matching is
        /// case-sensitive, so "EN" returns an empty string while "en" returns _en.
        /// </summary>
        public string GetStringData(string colID)
		{
			string result = string.Empty;
			switch(colID)
			{
				case "avterID":
					result = _avterID.ToString();
					break;
				case "en":
					result = _en.ToString();
					break;
				case "ja":
					result = _ja.ToString();
					break;
				case "zh":
					result = _zh.ToString();
					break;
				case "ko":
					result = _ko.ToString();
					break;
				case "ru":
					result = _ru.ToString();
					break;
				case "de":
					result = _de.ToString();
					break;
				case "fr":
					result = _fr.ToString();
					break;
				case "it":
					result = _it.ToString();
					break;
				case "th":
					result = _th.ToString();
					break;
				case "zh_cn":
					result = _zh_cn.ToString();
					break;
				case "zh_tw":
					result = _zh_tw.ToString();
					break;
				case "itemType":
					result = _itemType.ToString();
					break;
				case "isEnabled":
					result = _isEnabled.ToString();
					break;				
			}
			return result;
		}

		/// <summary>
		/// Produces pairs such as "{avterID : 5} {en : Hat} ". Each pair is followed by a space, so
		/// the result ends with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string str = string.Empty;
			str += "{avterID : " + _avterID.ToString() + "} ";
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
			str += "{itemType : " + _itemType.ToString() + "} ";
			str += "{isEnabled : " + _isEnabled.ToString() + "} ";
			return str;
		}
	}

	#endregion
}
