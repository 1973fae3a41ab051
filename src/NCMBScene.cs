/*
 * Scene where the player enters a name, message and school, picks an owned weapon, and uploads the
 * profile. Start waits for the save manager singleton, loads the Player scene additively, then
 * calls Init. Init hides that scene's camera, UI and audio, fills the inputs from save data, and
 * builds one button per owned weapon. It also wires UI handlers to a polled currentState that
 * moves from IDLE to INPUT, EQUIPMENT, CONNECT, then COMPLATE or ERROR. Submit loads the Modal
 * scene before Send runs, because Send reports progress through modal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;

public class NCMBScene : GameCore
{
  public enum STATE
  {
    IDLE,
    INPUT,
    EQUIPMENT,
    INPUT_COMPLATE,
    CONNECT,
    COMPLATE,
    ERROR,
  }

  /// <summary>
  /// Writing this field drives the UI through Init's per-frame state subscriptions. Its default,
  /// IDLE, is the first member.
  /// </summary>
  public STATE currentState;
  public UILabel titleLabel;
  public UIInput nameInput;
  public UIInput messageInput;
  public UIInput schoolNameInput;
  public NguiButtonRx nextButton;
  public NguiButtonRx submitButton;
  public GameObject nameInputArea;
  public GameObject selectWeaponArea;
  /// <summary>
  /// The Next and Submit clicks are ignored unless this is true.
  /// </summary>
  public bool buttonEnable;
  public NCMBUtil util;
  public ShopItemManager im;
  public Google2u.ShopItem itemList;
  public UIGrid weaponItemGrid;
  public GameObject buttonPrefab;
  public NguiButtonRx backButton;
  /// <summary>
  /// Set in Submit. Send's callbacks depend on it being assigned first.
  /// </summary>
  ModalScene modal;
  //Loading
  public GameObject loadingView;
  public string playerSceneName = "Player";

  void Start ()
  {
    // Polls until the singleton exists, then starts the additive load. First makes Init run once,
    // after the load completes.
    this.ObserveEveryValueChanged( x => SingletonMonoBehaviour<TSaveDataManager>.Instance)
    .Where( x => x != null)
    .SelectMany( _ => SceneManager.LoadSceneAsync( playerSceneName,  LoadSceneMode.Additive).AsObservable() )
    .First()
    .Subscribe( x =>
    {
      loadingView.SetActive( false);
      Init();
    }).AddTo( this.gameObject);
  }

  public void Init()
  {
    //disable
    GameObject.Find( "3rdPersonCamera").GetComponent<Camera>().enabled = false;
    GameObject.Find( "UI").SetActive( false);
    GameObject.Find( "UI Root").SetActive( false);
    GameObject.Find( "EasyTouchControlsCanvas").SetActive( false);
    Destroy( GameObject.Find( "PlaylistController"));
    Destroy( GameObject.Find( "MasterAudio"));

    // Loads save data before it is read below. The shop manager gets the save reference before
    // GetPossessionWeaponsList queries it.
    SingletonMonoBehaviour<TSaveDataManager>.Instance.Load();
    Instantiate( Resources.Load<GameObject>( "Data/NCMBSetting"));

    im = SingletonMonoBehaviour<ShopItemManager>.Instance;
    im.save = SingletonMonoBehaviour<TSaveDataManager>.Instance;

    var saveData = SingletonMonoBehaviour<TSaveDataManager>.Instance.data;
    // Only non-empty saved values prefill the inputs.
    if( !string.IsNullOrEmpty( saveData.name))
    {
      nameInput.value = saveData.name;    
    }

    if( !string.IsNullOrEmpty( saveData.message))
    {
      messageInput.value = saveData.message;    
    }

    if( !string.IsNullOrEmpty( saveData.schoolName))
    {
      schoolNameInput.value = saveData.schoolName;    
    }

    // Publish and Connect share one per-frame poll among the three state handlers. The poll emits
    // the starting value and then each change.
    var state = this.ObserveEveryValueChanged( x => currentState).Publish();
    state.Connect();
    //武器一覧
    var ownedWeapons = GetPossessionWeaponsList();
    // Choosing a weapon stores its ID in save data and equips it at once.
    ownedWeapons.ForEach( x => 
    {
      var buttonObject = Instantiate( buttonPrefab);
      var button = buttonObject.GetComponent<NCMBWeaponButton>();
      button.selectStream.Subscribe( xx => 
      {
        SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID = xx._itemID;
        SetWeapon( xx._itemID);
      } ).AddTo( this.gameObject);
      weaponItemGrid.AddChild( button.transform);
      button.SetData( x);
    });

    state.Where( x => x == STATE.IDLE).Subscribe( x => 
      {
        titleLabel.text = "キャラクター情報を入力してください";
        nextButton.gameObject.SetActive( false);
        submitButton.gameObject.SetActive( false);
        nameInputArea.SetActive( false);
        selectWeaponArea.SetActive( false);
        // The change is picked up on a later poll, so the INPUT handler runs after this IDLE
        // handler returns.
        currentState = STATE.INPUT;

        //disable control
        GameObject.Find("3rdPersonController").GetComponent<Invector.CharacterController.vThirdPersonController>().enabled = false;
        //武器が選択されている場合は装備
        if( SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID > -1)
          SetWeapon( SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID);

      }).AddTo( this.gameObject);

    state.Where( x => x == STATE.INPUT).Subscribe( x => 
      {
        nextButton.gameObject.SetActive( true);
        nameInputArea.SetActive( true);
      }).AddTo( this.gameObject);

    state.Where( x => x == STATE.EQUIPMENT).Subscribe( x => 
      {
        titleLabel.text = "武器を選択して下さい";
        nextButton.gameObject.SetActive( false);
        nameInputArea.SetActive( false);
        submitButton.gameObject.SetActive( true);
        selectWeaponArea.SetActive( true);
      }).AddTo( this.gameObject);

    // Moves from INPUT to EQUIPMENT only on a real click while the flag is set and the scene is in
    // INPUT.
    nextButton.OnButtonClickObservable
    .Where( x => {
        return buttonEnable == true;})
    .Where( x => currentState == STATE.INPUT)
    .Where( x => x.state == NguiButtonRx.ButtonState.Click)
    .Subscribe( x => 
    {
      currentState = STATE.EQUIPMENT;
    }).AddTo( this.gameObject);

    submitButton.OnButtonClickObservable
    .Where( x => {
        return buttonEnable == true;})
    .Where( x => currentState == STATE.EQUIPMENT)
    .Where( x => x.state == NguiButtonRx.ButtonState.Click)
    .Subscribe( x => 
    {
      Submit();
    }).AddTo( this.gameObject);

    // Take(1) loads MainMenu at most once.
    backButton.OnButtonClickObservable
    .Where( x => x.state == NguiButtonRx.ButtonState.Click)
    .Take( 1)
    .Subscribe( x =>
    {
      LoadScene( "MainMenu");
    }).AddTo( this.gameObject);

    // Rechecked every frame during INPUT. For example, filled name and school with an empty
    // message keep Next disabled.
    this.UpdateAsObservable()
    .Where( x => currentState == STATE.INPUT)
    .Subscribe( x =>
    {
      if( nameInput.value.Length > 0 && messageInput.value.Length > 0 && schoolNameInput.value.Length > 0)
      {
        nextButton.ButtonEnabled( true);
      }
      else
      {
        nextButton.ButtonEnabled( false);
      }
    }).AddTo( this.gameObject);
  }

  /// <summary>
  /// Keeps rows in their table order, and only those both purchased and in the STATE_CLOUD item
  /// state.
  /// </summary>
  public List<Google2u.ShopItemRow> GetPossessionWeaponsList()
  {
    var saveData = new List<Google2u.ShopItemRow>();
    itemList = Google2u.ShopItem.Instance;
    itemList.Rows.ForEach( x => 
      { 
        if( im.IsPurchased( x._itemID) && im.GetItemState( x._itemID) == ShopItemManager.STATE_CLOUD)
        {
          saveData.Add( x);
        }
      });

    return saveData;
  }

  public void Submit()
  {
    Observable.Return( 0)
    .SelectMany( _ => SceneManager.LoadSceneAsync( "Modal",  LoadSceneMode.Additive).AsObservable() )
    .Do( x => 
    {
      // Looks up the modal object right after the Modal scene finishes loading and shows it in
      // CONNECT.
      modal = GameObject.Find("modalSystem").GetComponent<ModalScene>(); 
      modal.currentState = ModalScene.STATE.CONNECT;
    })
    .First()
    .Subscribe( x => 
    {
      Send();
    }).AddTo( this.gameObject);
  }

  //ネットワーク送信
  public void Send()
  {
    //プレイヤーの名前が入力されていなかったら
    if( string.IsNullOrEmpty( nameInput.value))
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.name = "HUNTER";
    }
    else
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.name = nameInput.value;
    }

    //一言が入力されていなかったら
    if( string.IsNullOrEmpty( messageInput.value))
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.message = "HI!";
    }
    else
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.message = messageInput.value;
    }

    //学校名が入力されていなかったら
    if( string.IsNullOrEmpty( schoolNameInput.value))
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.schoolName = "KIRAMEKI";
    }
    else
    {
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.schoolName = schoolNameInput.value;
    }

    //武器が選ばれていなかったら
    if( SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID <= -1)
    {
      // Falls back to ID 0, which SetWeapon also uses as an index into weaponList.
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID = 0;
    }

    // Runs only after the defaults above are written into the save data.
    var data = util.LoadNCMBData();
    var send = util.DataToNCMBObject( data);

    currentState = STATE.CONNECT;

    ObservableNCMBObject.SaveAsync( send)
    .First()
    .Subscribe( x => 
    {
      // Stores the server-assigned objectId and persists it. NCMBGameScene later excludes this id
      // from its opponent query.
      SingletonMonoBehaviour<TSaveDataManager>.Instance.data.ncmbID = send.ObjectId;
      SingletonMonoBehaviour<TSaveDataManager>.Instance.Save();

      currentState = STATE.COMPLATE;
      modal.currentState = ModalScene.STATE.COMPLATE;
    }, ex => {
      Debug.Log("NCMB ERROR");
      currentState = STATE.ERROR;
      modal.currentState = ModalScene.STATE.ERROR;
    }, () => {
      Debug.Log("NCMB COMPLATE");
      currentState = STATE.COMPLATE;
    }).AddTo( this.gameObject);
  }

  /// <summary>
  /// Instantiates the prefab at weaponID, drops any held right-hand weapon, then attaches the new
  /// one. Repeated selections each replace the current weapon.
  /// </summary>
  public void SetWeapon( int weaponID)
  {
    var manager = SingletonMonoBehaviour<ObjectManager>.Instance.player.meleeManager;
    var weaponPrefab = SingletonMonoBehaviour<WeaponListManager>.Instance.weaponList[weaponID];
    var weapon = Instantiate( weaponPrefab);
    var collectable = weapon.GetComponentInChildren<vCollectableMelee>();

    if( manager.currentMeleeWeaponRA != null)
    {
      manager.DropRightWeapon();
    }
    manager.SetRightMeleeWeapon( collectable.gameObject.transform);
    manager.SetRightWeaponHandler( collectable);
    collectable.destroyOnDrop = true;
  }
}
