using UnityEngine;
using System.Globalization;

namespace Google2u
{
	[System.Serializable]
	public class TalkListRow : IGoogle2uRow
	{
		public int	_TalkID;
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

		/// <summary>
		/// __ID is accepted and never stored. Every text argument must be non-null, since each is trimmed.
		/// </summary>
		public TalkListRow(string __ID, string __TalkID, string __en, string __ja, string __zh, string __ko, string __ru, string __de, string __fr, string __it, string __th, string __zh_cn, string __zh_tw)
		{
			int parseIntegerResult;
			// On a failed parse the error is logged and _TalkID keeps its default of 0.
			if(int.TryParse(__TalkID, NumberStyles.Any, CultureInfo.InvariantCulture, out parseIntegerResult))
			{
				_TalkID	= parseIntegerResult;
			}
			else
			{
				Debug.LogError("Failed To Convert _TalkID string: " + __TalkID + " to int");
			}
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
		}
		/// <summary>
		/// Must match the column count served by GetStringDataByIndex, 0 through 11.
		/// </summary>
		public int 		Length { get{return 12;}}
		public string	this[int i] { get { return GetStringDataByIndex(i); } }
		public string	GetStringDataByIndex(int index)
		{
			string result = string.Empty;
			// 0 is TalkID, 1 to 11 the languages; any other index returns an empty string.
			switch(index)
			{
				case 0: result = _TalkID.ToString(); break;
				case 1: result = _en; break;
				case 2: result = _ja; break;
				case 3: result = _zh; break;
				case 4: result = _ko; break;
				case 5: result = _ru; break;
				case 6: result = _de; break;
				case 7: result = _fr; break;
				case 8: result = _it; break;
				case 9: result = _th; break;
				case 10: result = _zh_cn; break;
				case 11: result = _zh_tw; break;
			}
			return result;
		}
		public string	GetStringData(string colID)
		{
			string result = string.Empty;
			// Keys are case-sensitive and carry no leading underscore; an unknown key returns an empty string.
			switch(colID)
			{
				case "TalkID": result = _TalkID.ToString(); break;
				case "en": result = _en; break;
				case "ja": result = _ja; break;
				case "zh": result = _zh; break;
				case "ko": result = _ko; break;
				case "ru": result = _ru; break;
				case "de": result = _de; break;
				case "fr": result = _fr; break;
				case "it": result = _it; break;
				case "th": result = _th; break;
				case "zh_cn": result = _zh_cn; break;
				case "zh_tw": result = _zh_tw; break;
			}
			return result;
		}

		public override string ToString()
		{
			string fullString = string.Empty;
			fullString += "{" + "TalkID : " + _TalkID.ToString() + "} ";
			fullString += "{" + "en : " + _en + "} ";
			fullString += "{" + "ja : " + _ja + "} ";
			fullString += "{" + "zh : " + _zh + "} ";
			fullString += "{" + "ko : " + _ko + "} ";
			fullString += "{" + "ru : " + _ru + "} ";
			fullString += "{" + "de : " + _de + "} ";
			fullString += "{" + "fr : " + _fr + "} ";
			fullString += "{" + "it : " + _it + "} ";
			fullString += "{" + "th : " + _th + "} ";
			fullString += "{" + "zh_cn : " + _zh_cn + "} ";
			fullString += "{" + "zh_tw : " + _zh_tw + "} ";
			return fullString;
		}
	}
}
