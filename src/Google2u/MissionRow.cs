/*
 * Turns one spreadsheet row of mission data, supplied as raw cell strings, into typed fields and
 * reads them back as strings. The constructor parses the numeric columns into ints with the
 * invariant culture and trims every text column. GetStringDataByIndex and the indexer find a value
 * by column position, and GetStringData finds it by exact column name. Both return the same
 * values, and ToString joins every column into one line. The 31 columns must keep the same order
 * in the constructor, the index switch, the name switch, Length and ToString.
 */
using System;
using System.Globalization;
using UnityEngine;
namespace Google2u
{
	/// <summary>
	/// The serializable mark lets Unity serialize the public fields below when a serialized object
	/// holds instances of this class.
	/// </summary>
	[System.SerializableAttribute()]
	public class MissionRow : Google2u.IGoogle2uRow
	{
		/// <summary>
		/// The arguments arrive in sheet column order. The first one is not stored, so the other 31
		/// map onto the fields and onto positions 0 to 30. Every text argument must be non-null,
		/// because Trim is called on it directly and a null would throw before the row is built.
		/// </summary>
		public MissionRow(string __ID , string __MissionID, string __GroupeID, string __UnlockGroupe, string __RcmLevel, string __en, string __ja, string __zh, string __ko, string __ru, string __de, string __fr, string __it, string __th, string __zh_cn, string __zh_tw, string __Info_En, string __Info_Ja, string __Info_zh, string __Info_ko, string __Info_ru, string __info_de, string __info_fr, string __info_it, string __info_th, string __info_zh_cn, string __info_zh_tw, string __Difficulty, string __LoadSceneName, string __EventScene, string __Type, string __atkNameLock)
		{
			// All six int columns share this pattern. If parsing fails, the field keeps its
			// default of 0 and only an error is logged, so construction still finishes.
			// NumberStyles.Any accepts forms such as "1,200" (1200), " 7 " (7), "(5)" (-5) and
			// "3.0" (3), but rejects "3.5" and an empty cell.
			int out_MissionID;
			if(Int32.TryParse(__MissionID, NumberStyles.Any, CultureInfo.InvariantCulture, out out_MissionID))
			{
				_MissionID = out_MissionID;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _MissionID string: " + __MissionID + " to int");
			}

			int out_GroupeID;
			if(Int32.TryParse(__GroupeID, NumberStyles.Any, CultureInfo.InvariantCulture, out out_GroupeID))
			{
				_GroupeID = out_GroupeID;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _GroupeID string: " + __GroupeID + " to int");
			}

			int out_UnlockGroupe;
			if(Int32.TryParse(__UnlockGroupe, NumberStyles.Any, CultureInfo.InvariantCulture, out out_UnlockGroupe))
			{
				_UnlockGroupe = out_UnlockGroupe;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _UnlockGroupe string: " + __UnlockGroupe + " to int");
			}

			int out_RcmLevel;
			if(Int32.TryParse(__RcmLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out out_RcmLevel))
			{
				_RcmLevel = out_RcmLevel;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _RcmLevel string: " + __RcmLevel + " to int");
			}

			// Trimming removes spaces and line breaks around the cell text but keeps those inside
			// it, so a cell " Escort " is stored as "Escort".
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
			_Info_En = __Info_En.Trim();
			_Info_Ja = __Info_Ja.Trim();
			_Info_zh = __Info_zh.Trim();
			_Info_ko = __Info_ko.Trim();
			_Info_ru = __Info_ru.Trim();
			_info_de = __info_de.Trim();
			_info_fr = __info_fr.Trim();
			_info_it = __info_it.Trim();
			_info_th = __info_th.Trim();
			_info_zh_cn = __info_zh_cn.Trim();
			_info_zh_tw = __info_zh_tw.Trim();

			int out_Difficulty;
			if(Int32.TryParse(__Difficulty, NumberStyles.Any, CultureInfo.InvariantCulture, out out_Difficulty))
			{
				_Difficulty = out_Difficulty;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Difficulty string: " + __Difficulty + " to int");
			}
			// The scene-name columns sit between two int columns, so the assignment order here
			// follows the sheet layout and not the field types.
			_LoadSceneName = __LoadSceneName.Trim();
			_EventScene = __EventScene.Trim();

			int out_Type;
			if(Int32.TryParse(__Type, NumberStyles.Any, CultureInfo.InvariantCulture, out out_Type))
			{
				_Type = out_Type;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _Type string: " + __Type + " to int");
			}
			_atkNameLock = __atkNameLock.Trim();
		}



		/// <summary>
		/// This count must equal the number of cases in GetStringDataByIndex. Adding a column means
		/// updating both, or callers that loop up to Length will miss it or read empty strings.
		/// </summary>
		public int Length	{ 	get	{ return 31;} }
		/// <summary>
		/// The indexer only forwards to GetStringDataByIndex, so it has the same empty-string
		/// result for positions out of range.
		/// </summary>
		public string this[int i] { get {return GetStringDataByIndex(i);} }

		/// <summary>
		/// Positions follow the constructor's parameter order without its first argument. An index
		/// outside 0 to 30 matches no case and returns the empty string instead of throwing. Int
		/// columns are formatted again with ToString, so a cell read as "1,200" comes back as
		/// "1200", and a cell that failed to parse comes back as "0".
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string str = string.Empty;
			switch (index)
			{
				case 0:
					str = _MissionID.ToString();
					break;
				case 1:
					str = _GroupeID.ToString();
					break;
				case 2:
					str = _UnlockGroupe.ToString();
					break;
				case 3:
					str = _RcmLevel.ToString();
					break;
				case 4:
					str = _en.ToString();
					break;
				case 5:
					str = _ja.ToString();
					break;
				case 6:
					str = _zh.ToString();
					break;
				case 7:
					str = _ko.ToString();
					break;
				case 8:
					str = _ru.ToString();
					break;
				case 9:
					str = _de.ToString();
					break;
				case 10:
					str = _fr.ToString();
					break;
				case 11:
					str = _it.ToString();
					break;
				case 12:
					str = _th.ToString();
					break;
				case 13:
					str = _zh_cn.ToString();
					break;
				case 14:
					str = _zh_tw.ToString();
					break;
				case 15:
					str = _Info_En.ToString();
					break;
				case 16:
					str = _Info_Ja.ToString();
					break;
				case 17:
					str = _Info_zh.ToString();
					break;
				case 18:
					str = _Info_ko.ToString();
					break;
				case 19:
					str = _Info_ru.ToString();
					break;
				case 20:
					str = _info_de.ToString();
					break;
				case 21:
					str = _info_fr.ToString();
					break;
				case 22:
					str = _info_it.ToString();
					break;
				case 23:
					str = _info_th.ToString();
					break;
				case 24:
					str = _info_zh_cn.ToString();
					break;
				case 25:
					str = _info_zh_tw.ToString();
					break;
				case 26:
					str = _Difficulty.ToString();
					break;
				case 27:
					str = _LoadSceneName.ToString();
					break;
				case 28:
					str = _EventScene.ToString();
					break;
				case 29:
					str = _Type.ToString();
					break;
				case 30:
					str = _atkNameLock.ToString();
					break;
			}
			return str;
		}

		/// <summary>
		/// Column names must match exactly, including case. For example, "Info_En" and "info_de"
		/// work, but "info_En" or "Info_de" match no case and return the empty string, just as an
		/// unknown name does.
		/// </summary>
		public string GetStringData(string colID)
		{
			string str = string.Empty;
			switch (colID)
			{
				case "MissionID":
					str = _MissionID.ToString();
					break;
				case "GroupeID":
					str = _GroupeID.ToString();
					break;
				case "UnlockGroupe":
					str = _UnlockGroupe.ToString();
					break;
				case "RcmLevel":
					str = _RcmLevel.ToString();
					break;
				case "en":
					str = _en.ToString();
					break;
				case "ja":
					str = _ja.ToString();
					break;
				case "zh":
					str = _zh.ToString();
					break;
				case "ko":
					str = _ko.ToString();
					break;
				case "ru":
					str = _ru.ToString();
					break;
				case "de":
					str = _de.ToString();
					break;
				case "fr":
					str = _fr.ToString();
					break;
				case "it":
					str = _it.ToString();
					break;
				case "th":
					str = _th.ToString();
					break;
				case "zh_cn":
					str = _zh_cn.ToString();
					break;
				case "zh_tw":
					str = _zh_tw.ToString();
					break;
				case "Info_En":
					str = _Info_En.ToString();
					break;
				case "Info_Ja":
					str = _Info_Ja.ToString();
					break;
				case "Info_zh":
					str = _Info_zh.ToString();
					break;
				case "Info_ko":
					str = _Info_ko.ToString();
					break;
				case "Info_ru":
					str = _Info_ru.ToString();
					break;
				case "info_de":
					str = _info_de.ToString();
					break;
				case "info_fr":
					str = _info_fr.ToString();
					break;
				case "info_it":
					str = _info_it.ToString();
					break;
				case "info_th":
					str = _info_th.ToString();
					break;
				case "info_zh_cn":
					str = _info_zh_cn.ToString();
					break;
				case "info_zh_tw":
					str = _info_zh_tw.ToString();
					break;
				case "Difficulty":
					str = _Difficulty.ToString();
					break;
				case "LoadSceneName":
					str = _LoadSceneName.ToString();
					break;
				case "EventScene":
					str = _EventScene.ToString();
					break;
				case "Type":
					str = _Type.ToString();
					break;
				case "atkNameLock":
					str = _atkNameLock.ToString();
					break;
			}
			return str;
		}

		/// <summary>
		/// Adds one "{Name : value} " chunk per column in index order, giving text like "{MissionID
		/// : 3} {GroupeID : 1} ...". The result ends with a trailing space.
		/// </summary>
		public override string ToString()
		{
			string str = string.Empty;
			str = str + "{" + "MissionID" + " : " + _MissionID.ToString() + "} ";
			str = str + "{" + "GroupeID" + " : " + _GroupeID.ToString() + "} ";
			str = str + "{" + "UnlockGroupe" + " : " + _UnlockGroupe.ToString() + "} ";
			str = str + "{" + "RcmLevel" + " : " + _RcmLevel.ToString() + "} ";
			str = str + "{" + "en" + " : " + _en.ToString() + "} ";
			str = str + "{" + "ja" + " : " + _ja.ToString() + "} ";
			str = str + "{" + "zh" + " : " + _zh.ToString() + "} ";
			str = str + "{" + "ko" + " : " + _ko.ToString() + "} ";
			str = str + "{" + "ru" + " : " + _ru.ToString() + "} ";
			str = str + "{" + "de" + " : " + _de.ToString() + "} ";
			str = str + "{" + "fr" + " : " + _fr.ToString() + "} ";
			str = str + "{" + "it" + " : " + _it.ToString() + "} ";
			str = str + "{" + "th" + " : " + _th.ToString() + "} ";
			str = str + "{" + "zh_cn" + " : " + _zh_cn.ToString() + "} ";
			str = str + "{" + "zh_tw" + " : " + _zh_tw.ToString() + "} ";
			str = str + "{" + "Info_En" + " : " + _Info_En.ToString() + "} ";
			str = str + "{" + "Info_Ja" + " : " + _Info_Ja.ToString() + "} ";
			str = str + "{" + "Info_zh" + " : " + _Info_zh.ToString() + "} ";
			str = str + "{" + "Info_ko" + " : " + _Info_ko.ToString() + "} ";
			str = str + "{" + "Info_ru" + " : " + _Info_ru.ToString() + "} ";
			str = str + "{" + "info_de" + " : " + _info_de.ToString() + "} ";
			str = str + "{" + "info_fr" + " : " + _info_fr.ToString() + "} ";
			str = str + "{" + "info_it" + " : " + _info_it.ToString() + "} ";
			str = str + "{" + "info_th" + " : " + _info_th.ToString() + "} ";
			str = str + "{" + "info_zh_cn" + " : " + _info_zh_cn.ToString() + "} ";
			str = str + "{" + "info_zh_tw" + " : " + _info_zh_tw.ToString() + "} ";
			str = str + "{" + "Difficulty" + " : " + _Difficulty.ToString() + "} ";
			str = str + "{" + "LoadSceneName" + " : " + _LoadSceneName.ToString() + "} ";
			str = str + "{" + "EventScene" + " : " + _EventScene.ToString() + "} ";
			str = str + "{" + "Type" + " : " + _Type.ToString() + "} ";
			str = str + "{" + "atkNameLock" + " : " + _atkNameLock.ToString() + "} ";
			return str;
		}

		/// <summary>
		/// The int columns hold 0 whenever their cell could not be parsed, so a 0 here may mean
		/// either a real zero or a logged conversion error.
		/// </summary>
		public int _MissionID;
		public int _GroupeID;
		public int _UnlockGroupe;
		public int _RcmLevel;
		/// <summary>
		/// These text columns hold the trimmed cell strings. Their order matches positions 4 to 14
		/// in GetStringDataByIndex.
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
		/// Note the mixed casing of the Info_ and info_ fields. GetStringData expects the column
		/// names with exactly this casing.
		/// </summary>
		public string _Info_En;
		public string _Info_Ja;
		public string _Info_zh;
		public string _Info_ko;
		public string _Info_ru;
		public string _info_de;
		public string _info_fr;
		public string _info_it;
		public string _info_th;
		public string _info_zh_cn;
		public string _info_zh_tw;
		public int _Difficulty;
		/// <summary>
		/// These text columns are stored trimmed, so comparisons against them should not expect
		/// surrounding whitespace.
		/// </summary>
		public string _LoadSceneName;
		public string _EventScene;
		public int _Type;
		public string _atkNameLock;
	}
}
