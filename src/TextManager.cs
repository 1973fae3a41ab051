/*
 * Turns numeric IDs and table rows into player-facing strings in the device language. Each lookup
 * reads Unity's Application.systemLanguage and picks the matching column of a generated row: a
 * message, shop item, skill, mission, talk or accessory row. Any language without a case falls
 * back to the English column. The formatting helpers fetch a message template through GetText and
 * splice values in by replacing the literal tokens "999" and "888", so those tokens must stay in
 * every translated template. The debugEN flag forces English in a way that differs between the
 * ID-keyed lookups and the row, talk and avatar lookups.
 */
using UnityEngine;
using Google2u;

/// <summary>
/// As a SingletonMonoBehaviour it is reached from other code as
/// SingletonMonoBehaviour&lt;TextManager&gt;.Instance, as WeaponEquipmentManager does for its
/// warning message.
/// </summary>
public class TextManager : SingletonMonoBehaviour<TextManager> {

    /// <summary>
    /// Message table. It may be left unassigned in the Inspector, in which case GetText fills it
    /// from TextList.Instance on the first call and keeps that reference afterwards.
    /// </summary>
    public TextList data;
    /// <summary>
    /// Shop item table, filled lazily from ShopItem.Instance by GetItemTitleText and
    /// GetItemInfoText; GetWeaponName does not use this field and reads ShopItem.Instance directly.
    /// </summary>
    public ShopItem shopData;
    /// <summary>
    /// When set, a Japanese system language yields the _en column in every lookup here. Other
    /// languages are affected only in the skill, mission, talk and avatar lookups, which apply the
    /// flag after the switch.
    /// </summary>
    public bool debugEN;

    /// <summary>
    /// Returns string.Empty when no row has this _messageID, so the formatting helpers below then
    /// get an empty template and their Replace calls change nothing.
    /// </summary>
    public string GetText(int messageID)
    {
        if (data == null) {
            data = TextList.Instance;
        }

        string s = string.Empty;

        // List.Find scans the rows in order and returns the first match, so with duplicate IDs the
        // earliest row wins; the scan is linear in the table size on every call.
        var t = data.Rows.Find(x => x._messageID == messageID);

        if(t != null){
            // Example: with Korean as the system language and a matching row, s becomes t._ko;
            // with Spanish, which has no case, the default branch returns t._en.
            switch (Application.systemLanguage) {
                case SystemLanguage.English:
                    s = t._en;
                    break;
                case SystemLanguage.Japanese:
                    // Only inside this case does debugEN act in the ID-keyed lookups, so it swaps
                    // _ja for _en on a Japanese device and leaves every other language alone.
                    if (debugEN)
                    {
                        s = t._en;
                    }
                    else
                    {
                        s = t._ja;
                    }
                    break;
                // Unity can report plain Chinese or the Simplified and Traditional variants, and
                // each maps to its own column: _zh, _zh_cn and _zh_tw.
                case SystemLanguage.Chinese:
                    s = t._zh;
                    break;
                case SystemLanguage.Korean:
                    s = t._ko;
                    break;
                case SystemLanguage.Russian:
                    s = t._ru;
                    break;
                case SystemLanguage.Italian:
                    s = t._it;
                    break;
                case SystemLanguage.French:
                    s = t._fr;
                    break;
                case SystemLanguage.German:
                    s = t._de;
                    break;
                case SystemLanguage.Thai:
                    s = t._th;
                    break;
                case SystemLanguage.ChineseSimplified:
                    s = t._zh_cn;
                    break;
                case SystemLanguage.ChineseTraditional:
                    s = t._zh_tw;
                    break;
                default:
                    s = t._en;
                    break;
            }
        }
		return s;
    }

    /// <summary>
    /// Same selection as GetText, but keyed by _itemID in the shop table. When shopData is
    /// ShopItem.Instance it returns the same string as GetWeaponName for that ID.
    /// </summary>
    public string GetItemTitleText(int itemID)
    {
        // This lazy fill is shared with GetItemInfoText; whichever runs first sets the field for
        // both.
        if (shopData == null) {
            shopData = ShopItem.Instance;
        }

        string s = string.Empty;

        var t = shopData.Rows.Find(x => x._itemID == itemID);

        if(t != null){
            switch (Application.systemLanguage) {
                case SystemLanguage.English:
                    s = t._en;
                    break;
                case SystemLanguage.Japanese:
                    if (debugEN)
                    {
                        s = t._en;
                    }
                    else
                    {
                        s = t._ja;
                    }
                    break;
                case SystemLanguage.Chinese:
                    s = t._zh;
                    break;
                case SystemLanguage.Korean:
                    s = t._ko;
                    break;
                case SystemLanguage.Russian:
                    s = t._ru;
                    break;
                case SystemLanguage.Italian:
                    s = t._it;
                    break;
                case SystemLanguage.French:
                    s = t._fr;
                    break;
                case SystemLanguage.German:
                    s = t._de;
                    break;
                case SystemLanguage.Thai:
                    s = t._th;
                    break;
                case SystemLanguage.ChineseSimplified:
                    s = t._zh_cn;
                    break;
                case SystemLanguage.ChineseTraditional:
                    s = t._zh_tw;
                    break;
                default:
                    s = t._en;
                    break;
            }
        }
        return s;
    }

    /// <summary>
    /// Returns the item's description from the *_info columns.
    /// </summary>
    public string GetItemInfoText(int itemID)
    {
        if (shopData == null) {
            shopData = ShopItem.Instance;
        }

        string s = string.Empty;

        var t = shopData.Rows.Find(x => x._itemID == itemID);

        if(t != null){
            // Uses the same language mapping, English fallback and Japanese-only debugEN rule as
            // the title lookup, reading the _info columns; an unknown itemID gives string.Empty.
            switch (Application.systemLanguage) {
                case SystemLanguage.English:
                    s = t._en_info;
                    break;
                case SystemLanguage.Japanese:
                    if (debugEN)
                    {
                        s = t._en_info;
                    }
                    else
                    {
                        s = t._ja_info;
                    }
                    break;
                case SystemLanguage.Chinese:
                    s = t._zh_info;
                    break;
                case SystemLanguage.Korean:
                    s = t._ko_info;
                    break;
                case SystemLanguage.Russian:
                    s = t._ru_info;
                    break;
                case SystemLanguage.Italian:
                    s = t._it_info;
                    break;
                case SystemLanguage.French:
                    s = t._fr_info;
                    break;
                case SystemLanguage.German:
                    s = t._de_info;
                    break;
                case SystemLanguage.Thai:
                    s = t._th_info;
                    break;
                case SystemLanguage.ChineseSimplified:
                    s = t._zh_cn_info;
                    break;
                case SystemLanguage.ChineseTraditional:
                    s = t._zh_tw_info;
                    break;
                default:
                    s = t._en_info;
                    break;
            }
        }

        return s;
    }

    /// <summary>
    /// Unlike GetItemTitleText, it reads ShopItem.Instance directly without touching shopData. It
    /// also returns early on an unknown ID instead of falling through with an empty s.
    /// </summary>
    public string GetWeaponName(int weaponID)
    {
        var s = string.Empty;
        var t = ShopItem.Instance.Rows.Find(x => x._itemID == weaponID);

        if(t == null){
            return string.Empty;
        }

        switch (Application.systemLanguage) {
            case SystemLanguage.English:
                s = t._en;
                break;
            case SystemLanguage.Japanese:
                if (debugEN)
                {
                    s = t._en;
                }
                else
                {
                    s = t._ja;
                }
                break;
            case SystemLanguage.Chinese:
                s = t._zh;
                break;
            case SystemLanguage.Korean:
                s = t._ko;
                break;
            case SystemLanguage.Russian:
                s = t._ru;
                break;
            case SystemLanguage.Italian:
                s = t._it;
                break;
            case SystemLanguage.French:
                s = t._fr;
                break;
            case SystemLanguage.German:
                s = t._de;
                break;
            case SystemLanguage.Thai:
                s = t._th;
                break;
            case SystemLanguage.ChineseSimplified:
                s = t._zh_cn;
                break;
            case SystemLanguage.ChineseTraditional:
                s = t._zh_tw;
                break;
            default:
                s = t._en;
                break;
        }
        return s;
    }

    /// <summary>
    /// Builds the collectable's message, a colon, message 1 and then the damage value, with no
    /// separator before the number. Example: message "Sword", message 1 "X" and damage 12 give
    /// "Sword:X12". Both arguments are dereferenced, so neither may be null.
    /// </summary>
    public string GetWeaponText(vCollectableMelee vcm, vMeleeWeapon weapon){
        string s = string.Empty;
        s = vcm.message + ":" +GetText(1)+weapon.damage.value;
        return s;
    }

    public string GetHagText(){
        // Returns message 2 unchanged.
        return GetText(2);
    }

    public string GetPriceText(SkilListRow x){
        // Produces "<message 14>:<price>pt"; for example, message 14 "P" and _price 300 give
        // "P:300pt".
        return string.Format("{0}:{1}pt", GetText(14),x._price);
    }

    /// <summary>
    /// Works on a row the caller already holds, so there is no lookup and no empty result for a
    /// missing ID; x itself must not be null.
    /// </summary>
    public string GetSkilTitleText(SkilListRow x)
    {
        string s = string.Empty;
        switch (Application.systemLanguage) {
            case SystemLanguage.English:
                s = x._en;
                break;
            case SystemLanguage.Japanese:
                s = x._ja;
                break;
            case SystemLanguage.Chinese:
                s = x._zh;
                break;
            case SystemLanguage.Korean:
                s = x._ko;
                break;
            case SystemLanguage.Russian:
                s = x._ru;
                break;
            case SystemLanguage.Italian:
                s = x._it;
                break;
            case SystemLanguage.French:
                s = x._fr;
                break;
            case SystemLanguage.German:
                s = x._de;
                break;
            case SystemLanguage.Thai:
                s = x._th;
                break;
            case SystemLanguage.ChineseSimplified:
                s = x._zh_cn;
                break;
            case SystemLanguage.ChineseTraditional:
                s = x._zh_tw;
                break;
            default:
                s = x._en;
                break;
        }
        // Applied after the switch, so debugEN forces _en for every system language here, not only
        // Japanese as in the ID-keyed lookups.
        if(debugEN){
            s = x._en;
        }
        return s;
    }

    public string GetSkilInfoText(SkilListRow x)
    {
        string s = string.Empty;
        // Same selection over the description columns, with the English description as the
        // fallback for unlisted languages.
        switch (Application.systemLanguage) {
            case SystemLanguage.English:
                s = x._Info_En;
                break;
            case SystemLanguage.Japanese:
                s = x._Info_Ja;
                break;
            case SystemLanguage.Chinese:
                s = x._Info_zh;
                break;
            case SystemLanguage.Korean:
                s = x._Info_ko;
                break;
            case SystemLanguage.Russian:
                s = x._info_ru;
                break;
            case SystemLanguage.Italian:
                s = x._info_it;
                break;
            case SystemLanguage.French:
                s = x._info_fr;
                break;
            case SystemLanguage.German:
                s = x._info_de;
                break;
            case SystemLanguage.Thai:
                s = x._info_th;
                break;
            case SystemLanguage.ChineseSimplified:
                s = x._info_zh_cn;
                break;
            case SystemLanguage.ChineseTraditional:
                s = x._info_zh_tw;
                break;
            default:
                s = x._Info_En;
                break;
        }
        // As in the title lookup, this override applies to every language, not only Japanese.
        if(debugEN){
            s = x._Info_En;
        }
        return s;
    }

    /// <summary>
    /// Mirrors GetSkilTitleText for a MissionRow: each listed language maps to its column, unlisted
    /// ones map to _en, and debugEN then overrides the choice.
    /// </summary>
    public string GetMissionTitleText(MissionRow x)
    {
        string s = string.Empty;
        switch (Application.systemLanguage) {
            case SystemLanguage.English:
                s = x._en;
                break;
            case SystemLanguage.Japanese:
                s = x._ja;
                break;
            case SystemLanguage.Chinese:
                s = x._zh;
                break;
            case SystemLanguage.Korean:
                s = x._ko;
                break;
            case SystemLanguage.Russian:
                s = x._ru;
                break;
            case SystemLanguage.Italian:
                s = x._it;
                break;
            case SystemLanguage.French:
                s = x._fr;
                break;
            case SystemLanguage.German:
                s = x._de;
                break;
            case SystemLanguage.Thai:
                s = x._th;
                break;
            case SystemLanguage.ChineseSimplified:
                s = x._zh_cn;
                break;
            case SystemLanguage.ChineseTraditional:
                s = x._zh_tw;
                break;
            default:
                s = x._en;
                break;
        }
        if(debugEN){
            s = x._en;
        }
        return s;
    }

    public string GetMissionInfoText(MissionRow x)
    {
        string s = string.Empty;
        // Same mapping over the mission description columns, with _Info_En as both the fallback
        // and the debugEN override.
        switch (Application.systemLanguage) {
            case SystemLanguage.English:
                s = x._Info_En;
                break;
            case SystemLanguage.Japanese:
                s = x._Info_Ja;
                break;
            case SystemLanguage.Chinese:
                s = x._Info_zh;
                break;
            case SystemLanguage.Korean:
                s = x._Info_ko;
                break;
            case SystemLanguage.Russian:
                s = x._Info_ru;
                break;
            case SystemLanguage.Italian:
                s = x._info_it;
                break;
            case SystemLanguage.French:
                s = x._info_fr;
                break;
            case SystemLanguage.German:
                s = x._info_de;
                break;
            case SystemLanguage.Thai:
                s = x._info_th;
                break;
            case SystemLanguage.ChineseSimplified:
                s = x._info_zh_cn;
                break;
            case SystemLanguage.ChineseTraditional:
                s = x._info_zh_tw;
                break;
            default:
                s = x._Info_En;
                break;
        }
        if(debugEN){
            s = x._Info_En;
        }
        return s;
    }

    public string GetDeliverTimeText(int cdtime){
        // Every "999" in message 43 is replaced with cdtime, so 30 turns "a 999 b" into "a 30 b".
        // If a translated template lacks the token, the number does not appear.
        var s = GetText(43);
        s = s.Replace("999", cdtime.ToString());
        return s;
    }

    /// <summary>
    /// Same as GetDeliverTimeText but uses message 40 and takes an already formatted string, so the
    /// caller decides how the time is laid out.
    /// </summary>
    public string GetDeliverCountTimeText(string cdtime){
        var s = GetText(40);
        s = s.Replace("999", cdtime);
        return s;
    }

    public string GetRewardCountTimeText(string cdtime){
        // Message 58 with each "999" replaced by the caller's string.
        var s = GetText(58);
        s = s.Replace("999", cdtime);
        return s;
    }

    public string GetInvadedText(string schoolName, string targetName){
        // Fills message 52 in two passes: "888" becomes schoolName first, then "999" becomes
        // targetName. Because the passes run in sequence, a "999" inside schoolName is replaced by
        // the second pass too.
        var s = GetText(52);
        s = s.Replace("888", schoolName);
        s = s.Replace("999", targetName);
        return s;
    }

    public string GetBattleHighLightText(string schoolName, string targetName){
        // Same two-pass substitution on message 59. GetBattleLogWinText below returns the
        // identical string for the same arguments.
        var s = GetText(59);
        s = s.Replace("888", schoolName);
        s = s.Replace("999", targetName);
        return s;
    }

    public string GetBattleLogText(string schoolName, string targetName, bool isWin){
        // Fills both tokens in message 60, then appends message 61 when isWin is true or message
        // 62 otherwise, with nothing inserted between the two parts.
        var s = GetText(60);
        s = s.Replace("888", schoolName);
        s = s.Replace("999", targetName);

        if(isWin){
            s += GetText(61);
        }else{
            s += GetText(62);
        }
        return s;
    }

    public string GetBattleLogWinText(string schoolName, string targetName){
        // Uses message 59, the same template as GetBattleHighLightText, with no win-specific text
        // added.
        var s = GetText(59);
        s = s.Replace("888", schoolName);
        s = s.Replace("999", targetName);
        return s;
    }

    public string GetRewordPointGetText(int point){
        // Message 57 with each "999" replaced by the decimal text of point.
        var s = GetText(57);
        s = s.Replace("999", point.ToString());
        return s;
    }

    public string GetDeliverComplateText(int itemID){
        // Message 79 with "999" replaced by the item's localized title. An unknown itemID yields
        // an empty title, so only the rest of the template remains.
        var s = GetText(79);
        s = s.Replace("999", GetItemTitleText(itemID));
        return s;
    }

    public string GetTalkText(int textID)
    {
        string s = string.Empty;

        // Looks up the talk table by _TalkID through TalkList.Instance rather than a cached field;
        // a missing ID returns string.Empty.
        var t = Google2u.TalkList.Instance.Rows.Find(x => x._TalkID == textID);

        if(t != null){
            switch (Application.systemLanguage) {
                case SystemLanguage.English:
                    s = t._en;
                    break;
                case SystemLanguage.Japanese:
                    s = t._ja;
                    break;
                case SystemLanguage.Chinese:
                    s = t._zh;
                    break;
                case SystemLanguage.Korean:
                    s = t._ko;
                    break;
                case SystemLanguage.Russian:
                    s = t._ru;
                    break;
                case SystemLanguage.Italian:
                    s = t._it;
                    break;
                case SystemLanguage.French:
                    s = t._fr;
                    break;
                case SystemLanguage.German:
                    s = t._de;
                    break;
                case SystemLanguage.Thai:
                    s = t._th;
                    break;
                case SystemLanguage.ChineseSimplified:
                    s = t._zh_cn;
                    break;
                case SystemLanguage.ChineseTraditional:
                    s = t._zh_tw;
                    break;
                default:
                    s = t._en;
                    break;
            }

            // This runs only when a row was found, and it overrides the switch for every language.
            if(debugEN){
                s = t._en;
            }
        }

        return s;
    }

    public string GetAvatarName(int id)
    {
        string s = string.Empty;

        // Same pattern over the accessories table keyed by _avterID, again with string.Empty for
        // an unknown id.
        var t = Google2u.AccessoriesList.Instance.Rows.Find(x => x._avterID == id);

        if(t != null){
            switch (Application.systemLanguage) {
                case SystemLanguage.English:
                    s = t._en;
                    break;
                case SystemLanguage.Japanese:
                    s = t._ja;
                    break;
                case SystemLanguage.Chinese:
                    s = t._zh;
                    break;
                case SystemLanguage.Korean:
                    s = t._ko;
                    break;
                case SystemLanguage.Russian:
                    s = t._ru;
                    break;
                case SystemLanguage.Italian:
                    s = t._it;
                    break;
                case SystemLanguage.French:
                    s = t._fr;
                    break;
                case SystemLanguage.German:
                    s = t._de;
                    break;
                case SystemLanguage.Thai:
                    s = t._th;
                    break;
                case SystemLanguage.ChineseSimplified:
                    s = t._zh_cn;
                    break;
                case SystemLanguage.ChineseTraditional:
                    s = t._zh_tw;
                    break;
                default:
                    s = t._en;
                    break;
            }

            if(debugEN){
                s = t._en;
            }
        }

        return s;
    }

    public string EquippedAvatarText(int id){
        // Message 85 with each "999" replaced by the avatar name. An unknown id gives an empty
        // name, leaving only the rest of the template.
        var s = GetAvatarName(id);
        var equipText = GetText(85);
        equipText = equipText.Replace("999", s);
        return equipText;
    }

}
