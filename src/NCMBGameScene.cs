/*
 * Picks a random opponent record from the NCMB data store and records how the fight against it
 * ends. NCMBStart subscribes a watcher on invaderData and then calls GetInvaderData, so the
 * watcher sees the query result whenever it arrives. That watcher spawns the enemy through ce and
 * arms two one-shot outcome watchers. The first outcome to fire calls UpdateInvaderData, which
 * sets the shared isBattleEnd flag, updates the record's counts and saves the record and a battle
 * log. All subscriptions end with the game object.
 */
using UnityEngine;
using System;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using NCMB;

public class NCMBGameScene : MonoBehaviour
{
  /// <summary>
  /// Stays null until GetInvaderData's query returns; NCMBStart's watcher waits for a non-null
  /// value.
  /// </summary>
  public NCMBObject invaderData;
  public CreateEnemy ce;
  public NCMBUtil util;
  public bool isInvader;
  /// <summary>
  /// Set only by UpdateInvaderData. Both outcome watchers and that method check it, so only one
  /// result is saved per battle.
  /// </summary>
  bool isBattleEnd;

  void Start ()
  {

  }

  public void NCMBStart()
  {
    // The integer overload of Random.Range excludes its upper bound, so this delay is five
    // seconds.
    var randomTime = TimeSpan.FromSeconds( UnityEngine.Random.Range( 5, 6));
    // Polls the field each frame. First makes the spawn and the watcher setup run once, after the
    // delay.
    this.ObserveEveryValueChanged( x => invaderData)
    .Where( x => x != null)
    .Delay( randomTime)
    .First()
    .Subscribe( x =>{
      ce.CreateInit( x);
      isInvader = true;
      ReservationSendWinLoseData();
    }).AddTo( this.gameObject);

    // Instantiated before GetInvaderData issues its query.
    Instantiate( Resources.Load<GameObject>( "Data/NCMBSetting"));

    GetInvaderData();
  }

  public void ReservationSendWinLoseData()
  {
    // Fires once, when the player's health reaches zero or below while the spawned enemy still has
    // health above zero. That counts as a win for the invader record.
    this.ObserveEveryValueChanged( x => SingletonMonoBehaviour<ObjectManager>.Instance.player.currentHealth)
    .Where( x => !isBattleEnd)
    .Where( x =>
    {
      return isInvader == true;
    })
    .Where( x => x <= 0)
    .Where( x => ce.ai.currentHealth > 0)
    .First()
    .Subscribe( x =>
    {
      UpdateInvaderData( true); //for invader push battle log
    }).AddTo( this.gameObject);

    // The enemy's first true death signal counts as a loss for the invader record.
    ce.deadStream
    .Where( x => !isBattleEnd)
    .Where( x =>
    {
      return x == true;
    })
    .First()
    .Subscribe( x =>
    {
      UpdateInvaderData( false);
    }).AddTo( this.gameObject);
  }

  public void GetInvaderData()
  {
    var country = util.GetCountry();
    var ncmbID  = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID;
    var myLv    = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.level - 3; //お互いのレベルが3以下にならないようにする
    if( myLv < 0)
    {
      myLv = 0;
    }

    var query = new NCMB.NCMBQuery<NCMB.NCMBObject>(NCMBData.ClassName);
    // Caps the candidates at 15; one of them is then picked at random.
    query.Limit = 15;
    query.WhereEqualTo("country", country);        //自分の国と同じデータのみ取得
    query.WhereNotEqualTo("objectId", ncmbID);     //自身のデータは除く

    ObservableNCMBObject.FindAsync( query)
    .Subscribe( x =>
    {
      x.ForEach(xx => 
      {
        var d = util.NCMBObjectToData( xx);
      });

      invaderData = x.RandomAt();

    }).AddTo( this.gameObject);
  }

  /// <summary>
  /// Builds the log entry. It is keyed to the enemy record's id and names the local player as the
  /// target, with the enemy's weapon.
  /// </summary>
  public NCMBObject SendBattleLog( bool isWin)
  {
    var data = new NCMBBattleLogData();
    data.ncmbID = ce.data.id;
    data.targetName = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.name;
    data.targetSchool = SingletonMonoBehaviour<TSaveDataManager>.Instance.data.schoolName;
    data.weaponID = ce.data.weaponID;
    data.isRead = false;
    data.isWin = isWin;
    return util.DataToNCMBLogObject( data);
  }

  public void UpdateInvaderData( bool isWin)
  {
    if( isBattleEnd)
    {
      return;
    }
    
    // Set before anything is saved, so a second outcome in the same battle returns at the check
    // above.
    isBattleEnd = true;

    // The record's win and lose counts, plus this battle's result.
    var data = util.NCMBObjectToData( invaderData);
    // For example, a record with win 3 and lose 2 becomes win 4, lose 2 when isWin is true.
    if( isWin)
    {
      data.win+=1;
    }
    else
    {
      data.lose+=1;
    }

    var send = util.DataToNCMBObject( data);

    // An invader loss shows a four-argument fade text on the HUD. An invader win asks the capture
    // component to save a file named after the record id.
    if( !isWin)
    {
      var text = SingletonMonoBehaviour<TextManager>.Instance.GetBattleLogWinText( data.schoolName, data.name);
      SingletonMonoBehaviour<ObjectManager>.Instance.player.hud.FadeText( text, 4f, 1f);
    }
    else
    {
      if( SingletonMonoBehaviour<ObjectManager>.Instance != null)
      {
        SingletonMonoBehaviour<ObjectManager>.Instance.capture.saveFile( data.id.ToString(), 10);
      }

    }

    //update invader data
    ObservableNCMBObject.SaveAsync( send)
    .First()
    .Subscribe( x => 
    {
    }, ex => {
      // Failures are only logged. isBattleEnd stays true and the two saves run independently of
      // each other.
      Debug.LogException( ex);
    }, () => {
    }).AddTo( this.gameObject);

    //send battle log
    ObservableNCMBObject.SaveAsync( SendBattleLog( isWin))
    .First()
    .Subscribe( x => 
    {
    }, ex => {
      Debug.LogException( ex);
    }, () => {
    }).AddTo( this.gameObject);
  }
}
