/*
 * Holds one row of a localized text table: an integer message ID, eleven per-language strings and
 * an info column. The constructor parses the ID and trims every text argument. The thirteen values
 * can then be read by position (the indexer and GetStringDataByIndex), by column name
 * (GetStringData), or all together through ToString. Each lookup returns the value as a string,
 * and an unmatched position or name returns an empty string.
 */
using UnityEngine;
using System.Globalization;

namespace Google2u
{
	[System.Serializable]
	public class TextListRow : IGoogle2uRow
	{
		public int	_messageID;
		public string	_en;
		public string	_ja;
		public string	_zh;
		public string	_ko;
		public string	_ru;
		public string	_de;
		public string	_fr;
		public string	_it;
		public string	_th;
		public string	_zh_cn;
		public string	_zh_tw;
		public string	_info;

		public TextListRow(string __ID, string __messageID, string __en, string __ja, string __zh, string __ko, string __ru, string __de, string __fr, string __it, string __th, string __zh_cn, string __zh_tw, string __info)
		{
			int parseIntegerResult;
			// NumberStyles.Any with the invariant culture allows surrounding whitespace, thousands
			// separators and a decimal point. For example, " 1,200 " parses to 1200 and "12.0" to
			// 12, but "12.5" fails.
			bool parseIntegerSuccess = int.TryParse(__messageID, NumberStyles.Any, CultureInfo.InvariantCulture, out parseIntegerResult);
			if(parseIntegerSuccess)
			{
				_messageID	= parseIntegerResult;
			}
			else
			{
				// A failed parse only logs, so construction finishes with _messageID left at its
				// default of 0.
				Debug.LogError("Failed To Convert _messageID string: " + __messageID + " to int");
			}
			// Every text argument must be non-null, because calling Trim on null throws a
			// NullReferenceException.
			_en	= __en.Trim();
			_ja	= __ja.Trim();
			_zh	= __zh.Trim();
			_ko	= __ko.Trim();
			_ru	= __ru.Trim();
			_de	= __de.Trim();
			_fr	= __fr.Trim();
			_it	= __it.Trim();
			_th	= __th.Trim();
			_zh_cn	= __zh_cn.Trim();
			_zh_tw	= __zh_tw.Trim();
			_info	= __info.Trim();
		}
		/// <summary>
		/// This count must match the positions 0–12 handled in GetStringDataByIndex, so update both
		/// when a column is added.
		/// </summary>
		public int 		Length { get{return 13;}}
		public string	this[int i] { get { return GetStringDataByIndex(i); } }
		public string	GetStringDataByIndex(int index)
		{
			string result = string.Empty;
			// Positions follow the field order, with 0 for the ID and 12 for info. Any other index
			// falls through and returns string.Empty instead of throwing.
			switch(index)
			{
				case 0:
					result = _messageID.ToString();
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
					result = _info.ToString();
					break;
			}
			return result;
		}
		public string	GetStringData(string colID)
		{
			string result = string.Empty;
			// Names are the field names without the leading underscore and are matched
			// case-sensitively. For example, "zh_cn" returns _zh_cn, while "ZH_CN" returns an
			// empty string.
			switch(colID)
			{
				case "messageID":
					result = _messageID.ToString();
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
				case "info":
					result = _info.ToString();
					break;
			}
			return result;
		}

		public override string ToString()	
		{
			// The output has the form "{messageID : 5} {en : Hello} …", and each entry, including
			// the last, is followed by a space.
			string fullString = string.Empty;
			fullString += "{" + "messageID : " + _messageID.ToString() + "} ";
			fullString += "{" + "en : " + _en.ToString() + "} ";
			fullString += "{" + "ja : " + _ja.ToString() + "} ";
			fullString += "{" + "zh : " + _zh.ToString() + "} ";
			fullString += "{" + "ko : " + _ko.ToString() + "} ";
			fullString += "{" + "ru : " + _ru.ToString() + "} ";
			fullString += "{" + "de : " + _de.ToString() + "} ";
			fullString += "{" + "fr : " + _fr.ToString() + "} ";
			fullString += "{" + "it : " + _it.ToString() + "} ";
			fullString += "{" + "th : " + _th.ToString() + "} ";
			fullString += "{" + "zh_cn : " + _zh_cn.ToString() + "} ";
			fullString += "{" + "zh_tw : " + _zh_tw.ToString() + "} ";
			fullString += "{" + "info : " + _info.ToString() + "} ";
			return fullString;
		}
	}
}
