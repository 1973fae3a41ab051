/*
 * Converts between the local save data, the NCMBData and NCMBBattleLogData holders, and NCMBObject
 * records. The key strings in each To/From pair must match for a round trip to keep values. It
 * also reports whether the player is registered and which language group they are in.
 */
using UnityEngine;
using System;
using UniRx;
using UniRx.Triggers;
using NCMB;
using NCMB.Internal;

public class NCMBUtil : MonoBehaviour
{
  void Start ()
  {

  }

  /// <summary>
  /// Builds a profile from the save data; win and lose are not copied and stay 0.
  /// </summary>
  public NCMBData LoadNCMBData()
  {
    var d = new NCMBData();
    d.id        = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID;
    d.name      = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.name;
    d.message   = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.message;
    d.schoolName   = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.schoolName;
    d.weaponID  = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID;
    d.level     = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.level;
    d.lifeLv    = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.lifeLv;
    d.staminaLv = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.staminaLv;
    d.attackLv  = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.attackLv;
    return d;
  }

  public NCMBObject DataToNCMBObject( NCMBData d)
  {
    var data = new NCMBObject( NCMBData.ClassName);
    data.Add( "name", d.name);
    data.Add( "message", d.message);
    data.Add( "weaponID", d.weaponID);
    data.Add( "schoolName", d.schoolName);
    data.Add( "level", d.level);
    data.Add( "lifeLv", d.lifeLv);
    data.Add( "staminaLv", d.staminaLv);
    data.Add( "attackLv", d.attackLv);
    data.Add( "win", d.win);
    data.Add( "lose", d.lose);
    // Adds a language group code of "0" or "1" taken from GetCountry.
    data.Add( "country", GetCountry());//Q.対戦相手の国を絞り込みたいWhereEqualToを使ってください
    
    //オブジェクトIDが変更されていたら
    if( !string.IsNullOrEmpty( d.id))
    {
      //データIDを挿入
      data.ObjectId = d.id;      
    }

    return data;
  }

  public NCMBData NCMBObjectToData( NCMBObject data)
  {
    var a = new NCMBData();
    a.id          = data.ObjectId;
    // Convert.ToString turns a null value into an empty string, and Convert.ToInt32 or ToBoolean
    // turn null into 0 or false.
    a.name        = Convert.ToString( data["name"]);
    a.message     = Convert.ToString( data["message"]);
    a.schoolName     = Convert.ToString( data["schoolName"]);
    a.weaponID    = Convert.ToInt32( data["weaponID"]);
    a.level       = Convert.ToInt32( data["level"]);
    a.lifeLv      = Convert.ToInt32( data["lifeLv"]);
    a.staminaLv   = Convert.ToInt32( data["staminaLv"]);
    a.attackLv    = Convert.ToInt32( data["attackLv"]);
    a.win         = Convert.ToInt32( data["win"]);
    a.lose        = Convert.ToInt32( data["lose"]);
    return a;
  }

  public NCMBObject DataToNCMBLogObject( NCMBBattleLogData d)
  {
    var data = new NCMBObject( NCMBBattleLogData.ClassName);
    data.Add( "ncmbID", d.ncmbID);
    data.Add( "weaponID", d.weaponID);
    data.Add( "targetSchool", d.targetSchool);
    data.Add( "targetName", d.targetName);
    data.Add( "isWin", d.isWin);
    data.Add( "isRead", d.isRead);
    
    //オブジェクトIDが変更されていたら
    if( !string.IsNullOrEmpty( d.id))
    {
      //データIDを挿入
      data.ObjectId = d.id;      
    }

    return data;
  }

  public NCMBBattleLogData NCMBLogObjectToData( NCMBObject data)
  {
    var a = new NCMBBattleLogData();
    a.id          = data.ObjectId;
    a.ncmbID      = Convert.ToString( data["ncmbID"]);
    a.weaponID    = Convert.ToInt32( data["weaponID"]);
    a.targetSchool   = Convert.ToString( data["targetSchool"]);
    a.targetName  = Convert.ToString( data["targetName"]);
    a.isWin       = Convert.ToBoolean( data["isWin"]);
    a.isRead      = Convert.ToBoolean( data["isRead"]);
    // Reading .Value requires both server dates to be set, so this expects an object that has
    // already been fetched or saved.
    a.create      = data.CreateDate.Value;
    a.update      = data.UpdateDate.Value;
    return a;
  }

  public bool IsRegister()
  {
    // A player counts as registered once the save data holds a non-empty ncmbID.
    if( string.IsNullOrEmpty(SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID))
    {
      return false;
    }
    else
    {
      return true;
    }
  }

  public string GetCountry()
  {
    var countryID = 1;

    // 日本語環境は0、それ以外は1に分類する
    if( (Application.systemLanguage == SystemLanguage.Japanese))
    {
      countryID = 0;
    }

    return countryID.ToString();
  }
}
