/*
 * Holds one spreadsheet row of level data as typed fields: the constructor parses three text cells
 * into an int level, an int value and a float rate. The accessors turn these back into strings by
 * column position or by column name. The ID argument is accepted but never stored.
 */
using System;
using UnityEngine;
using System.Globalization;

namespace Google2u {
	[Serializable]
	public class LevelRow : IGoogle2uRow {
		public LevelRow(string __ID, string __Level, string __Value, string __Rate) {
			int _LevelOut;
			// A cell that fails to parse is logged and its field keeps the default 0.
			if (int.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out _LevelOut)) {
				this._Level = _LevelOut;
			} else {
				Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
			}
			int _ValueOut;
			if (int.TryParse(__Value, NumberStyles.Any, CultureInfo.InvariantCulture, out _ValueOut)) {
				this._Value = _ValueOut;
			} else {
				Debug.LogError("Failed To Convert _Value string: " + __Value + " to int");
			}
			float _RateOut;
			if (float.TryParse(__Rate, NumberStyles.Any, CultureInfo.InvariantCulture, out _RateOut)) {
				this._Rate = _RateOut;
			} else {
				Debug.LogError("Failed To Convert _Rate string: " + __Rate + " to float");
			}
		}

		public int _Level;
		public int _Value;
		public float _Rate;
		public int Length {
			get {
				// Matches the three columns served by indexes 0 to 2 below; the ID is not counted.
				return 3;
			}
		}
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		public string GetStringDataByIndex(int index) {
			// Any index outside 0 to 2 falls through the switch and returns an empty string.
			string ret = string.Empty;
			switch (index) {
				case  0: { ret = _Level.ToString(); break; }
				case  1: { ret = _Value.ToString(); break; }
				case  2: { ret = _Rate.ToString(); break; }
			}
			return ret;
		}
		public string GetStringData(string colID) {
			string ret = string.Empty;
			// Column names are matched case-sensitively, so "level" returns an empty string, as
			// does any unknown name.
			switch(colID) {
				case  "Level": { ret = _Level.ToString(); break; }
				case  "Value": { ret = _Value.ToString(); break; }
				case  "Rate": { ret = _Rate.ToString(); break; }
			}
			return ret;
		}
		public override string ToString() {
			string result = string.Empty;
			result += "{Level : " + _Level.ToString() + "} ";
			result += "{Value : " + _Value.ToString() + "} ";
			result += "{Rate : " + _Rate.ToString() + "} ";
			return result;
		}
	}
}
