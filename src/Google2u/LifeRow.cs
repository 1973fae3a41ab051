using System;
using System.Globalization;
using UnityEngine;
namespace Google2u {
/// <summary>
/// Row of a life table: level, value and rate parsed from text cells, readable by column position
/// or column name.
/// </summary>
[System.Serializable]
public class LifeRow : IGoogle2uRow
{
    
        
        public int _Level;
        
        public int _Value;
        
        public float _Rate;
    
    /// <summary>
    /// __ID is never parsed or stored.
    /// </summary>
    public LifeRow(string __ID, string __Level, string __Value, string __Rate)
    {
            int _LevelResult;
            // The permissive styles accept forms like " (1,200) " as -1200, parsed with the
            // invariant culture so a comma is always a thousands separator. On failure the field
            // keeps its default 0 and only an error is logged; the row is still built.
            if(int.TryParse(__Level, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowExponent | NumberStyles.AllowParentheses | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out _LevelResult) == true)
            {
                _Level = _LevelResult;
            }
            else
            {
                Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
            }
            
            int _ValueResult;
            if(int.TryParse(__Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowExponent | NumberStyles.AllowParentheses | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out _ValueResult) == true)
            {
                _Value = _ValueResult;
            }
            else
            {
                Debug.LogError("Failed To Convert _Value string: " + __Value + " to int");
            }
            
            float _RateResult;
            // A cell that fails to parse leaves _Rate at 0, which is indistinguishable from a real
            // 0 rate.
            if(float.TryParse(__Rate, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowExponent | NumberStyles.AllowParentheses | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out _RateResult) == true)
            {
                _Rate = _RateResult;
            }
            else
            {
                Debug.LogError("Failed To Convert _Rate string: " + __Rate + " to float");
            }
    }

    /// <summary>
    /// Length of Properties available in this Class
    /// </summary>
    public int Length
    {
        get 
        {
            // Must match the number of cases in GetStringDataByIndex and GetStringData.
            return 3;
        }
    }

    /// <summary>
    /// Indexer to get items within this class using its Index. Order is set by the Order of Columns in the ICB Document.
    /// </summary>
    public string this[int i]
    {
        get
        {
            return this.GetStringDataByIndex(i);
        }
    }

    /// <summary>
    /// Get Item Property within this class by requesting the Order it appeared in the ICB Document
    /// </summary>
    public string GetStringDataByIndex(int index)
    {
        // An index outside 0..2 yields an empty string, not an exception.
        string result = string.Empty;
        
        // This generates a jump table, which is generally faster than string comparisons
        switch(index)
        {
            case 0:
                result = _Level.ToString();
                break;
            case 1:
                result = _Value.ToString();
                break;
            case 2:
                // ToString() here uses the current culture, so the text may differ from the
                // invariant form parsed in the constructor.
                result = _Rate.ToString();
                break;
        }
        
        return result;
    }

    /// <summary>
    /// Get Item Property within this class by passing a string with the ID of the property. User GetStringDataByIndex for performance.
    /// </summary>
    public string GetStringData(string colID)
    {
        string result = string.Empty;
        
        // Names are case-sensitive; an unknown name, including "ID", yields an empty string.
        switch(colID)
        {
            case "Level":
                result = _Level.ToString();
                break;
            case "Value":
                result = _Value.ToString();
                break;
            case "Rate":
                result = _Rate.ToString();
                break;
        }
        
        return result;
    }
    
    /// <summary>
    /// Allows you to see the data within this class by calling Debug.Log
    /// </summary>
    public override string ToString()
    {
        // Every field ends with "} ", so the output always carries a trailing space.
        string output = string.Empty;

        output += "{Level : " + _Level.ToString() + "} ";
        output += "{Value : " + _Value.ToString() + "} ";
        output += "{Rate : " + _Rate.ToString() + "} ";
        return output;
    }
}
}
