/*
 * Runs the avatar customization screen. It waits for save data, loads the player scene additively
 * and hides that scene's gameplay objects, then lets the user pick a category and an item.
 * Clicking a category calls CreateButtons, which fills the grid with AvatarButton instances and
 * sets currentState. A per-frame watcher on currentState then swaps the two scroll panels. Locked
 * items are unlocked through a rewarded ad, whose callback reads the button kept in
 * tmpAvaterButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using Google2u;
using Invector.CharacterController;
using NGUIT = NGUITools;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UniRx;

public class AvatarScene : GameCore
{
  public enum STATE
  {
    INIT,
    PARTS_SELECT,
    AVATAR_SELECT,
  }

  public STATE currentState;

  public UILabel titleLabel;

  public NguiButtonRx backButton;

  public NguiButtonRx submitButton;

  public UIGrid avaterListGrid;

  public GameObject buttonPrefab;

  public GameObject loadingView;

  /// <summary>
  /// AvatarSelectButton checks this before handling a click, and only Init sets it true, so
  /// category buttons do nothing until the player scene has loaded.
  /// </summary>
  public bool buttonEnable;


  AvatarManager am;

  /// <summary>
  /// Keeps the button whose ad is playing, because MoviePlayComplate only receives the ShowResult
  /// and needs this to know which item to unlock.
  /// </summary>
  AvatarButton tmpAvaterButton;

  public string playerSceneName = "Player";

  public GameObject scrollParts;

  public GameObject scrollItems;

  public UIGrid buttonGrid;

  public int nowPageType = -1;

  public UILabel partsTitleLabel;

  public NguiButtonRx partsSelectBackButton;

  public Camera captureCamera;

  public Transform captureModeTransform;


  public bool captureMode;

  public string backSoundName;

  public string SelectSoundName;

  public string SubmitSoundName;

  void Awake()
  {
    scrollItems.gameObject.SetActive(false);
    partsSelectBackButton.gameObject.SetActive(false);
  }

  void Start()
  {
    loadingView.SetActive(true);
    am = AvatarManager.Instance;
    partsTitleLabel.text = TextManager.Instance.GetText(80);

    // Categories whose typeID matches no enabled row are collected and then destroyed, so only
    // categories with at least one item remain.
    List<GameObject> emptyCategoryButtons = new List<GameObject>();
    for (int i = 0; i < buttonGrid.transform.childCount; i++) {
      Transform t = buttonGrid.transform.GetChild(i);
      AvatarSelectButton asb = buttonGrid.transform.GetChild(i).GetComponent<AvatarSelectButton>();
      List<AccessoriesListRow> list =
        AccessoriesList.Instance.Rows.FindAll(x => x._isEnabled == 1 &&
      x._itemType == asb.typeID
      );
     
      if (list.Count == 0) {
        emptyCategoryButtons.Add(t.gameObject);

      }
    }

    for (int i = 0; i < emptyCategoryButtons.Count; i++) {
       GameObject.Destroy(emptyCategoryButtons[i]);
    }

    // Polls each frame until TSaveDataManager.Instance exists, then loads the player scene
    // additively; First makes this run once, and Init must wait for it because it looks up objects
    // that scene provides.
    this.ObserveEveryValueChanged(x => TSaveDataManager.Instance)
            .Where(x => x != null)
            .SelectMany(_ => SceneManager.LoadSceneAsync(playerSceneName, LoadSceneMode.Additive).AsObservable())
            .First()
            .Subscribe(x =>
            {
              loadingView.SetActive(false);
              Init();
            })
            .AddTo(this.gameObject);

    this.backButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .First()
            .Subscribe(x => {
              DarkTonic.MasterAudio.MasterAudio.PlaySound(backSoundName);
              LevelManager.Instance.sceneManager.LoadScreen("MainMenu");
  } )
            .AddTo(this.gameObject);

    // Publish and Connect give both handlers below one shared per-frame check of currentState. It
    // emits the starting value and then only on change, so assigning the state it already has does
    // nothing, and INIT matches neither handler.
    var sub = this.ObserveEveryValueChanged(x => currentState)
            .Publish();
    sub.Connect();

    this.partsSelectBackButton.OnButtonClickObservable
      .Where(x => x.state == NguiButtonRx.ButtonState.Click)
      .Subscribe(x =>
      {

        nowPageType = -1;
        currentState = STATE.PARTS_SELECT;
      })
      .AddTo(this.gameObject);


    sub
      .Where(x => x == STATE.PARTS_SELECT)
      .Subscribe(x =>
      {
        DarkTonic.MasterAudio.MasterAudio.PlaySound(SelectSoundName);
        partsTitleLabel.text = TextManager.Instance.GetText(80);

        scrollParts.gameObject.SetActive(true);
        scrollItems.gameObject.SetActive(false);
        partsSelectBackButton.gameObject.SetActive(false);
      })
      .AddTo(this.gameObject);

    sub
      .Where(x => x == STATE.AVATAR_SELECT)
      .Subscribe(x =>
      {
        DarkTonic.MasterAudio.MasterAudio.PlaySound(SelectSoundName);
        scrollParts.gameObject.SetActive(false);
        scrollItems.gameObject.SetActive(true);
        partsSelectBackButton.gameObject.SetActive(true);
      })
      .AddTo(this.gameObject);

    // Reacts only when captureMode turns true; setting it back to false restores nothing. The
    // clear colour uses yellow's RGB with alpha 0, so the cleared background has zero alpha.
    this.ObserveEveryValueChanged(x => captureMode)
      .Where(x => x == true)
      .Subscribe(x =>
      {
        captureCamera.GetComponent<Antialiasing>().enabled = false;
        captureCamera.transform.localPosition = captureModeTransform.localPosition;
        captureCamera.transform.localEulerAngles = captureModeTransform.localEulerAngles;
        captureCamera.clearFlags = CameraClearFlags.SolidColor;
        var bgColor = Color.yellow;
        captureCamera.backgroundColor = new Color(bgColor.r, bgColor.g, bgColor.b, 0);
      })
      .AddTo(this.gameObject);



  }


  public void Init()
  {
    HidePlayerObject();
    // Depends on the additively loaded player scene; GameObject.Find returns null when no active
    // object has that name.
    am.targetAnimator = GameObject.Find("3rdPersonController").GetComponent<Animator>();
    am.LoadSetItems(true);
    buttonEnable = true;
  }

  /// <summary>
  /// パーツボタンを作る。
  /// </summary>
  /// <param name="itemType"> ItemTypeID </param>
  public void CreateButtons(int itemType, string label)
  {
    // Setting AVATAR_SELECT lets the currentState watcher show the item panel on its next check;
    // the old buttons are destroyed before the new list is built.
    nowPageType = itemType;
    currentState = STATE.AVATAR_SELECT;
    partsTitleLabel.text = label;

    if (avaterListGrid.transform.childCount > 0)
    {
			NGUITools.DestroyChildren(avaterListGrid.transform);
    }

     

    AccessoriesListRow item;

    // The first button comes from a synthetic row passed with isDeleteITem true, so it is always
    // unlocked. For type 12 that row is keyed t16 instead of -1, and the loop below skips the
    // listed row with avatar ID 16.
    if (itemType == 12 ) {
     item = new AccessoriesListRow("t16", " 16", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, itemType.ToString(), "1");

    }
    else {
      item = new AccessoriesListRow("-1", " -1", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, itemType.ToString(), "1");
    }



    CreateButton(item, true);

    List<AccessoriesListRow> list =
      AccessoriesList.Instance.Rows.FindAll(x => x._isEnabled == 1 &&
      x._itemType == itemType
      );

    for (int i = 0; i < list.Count; i++) {

      Debug.Log(list[i]._ja);
      if (itemType == 12 &&  list[i]._avterID == 16 ) {
       
        Debug.Log("デフォルトヘアは作らない");
      }
      else {

        CreateButton(list[i]);
      }
    }

  }

  void CreateButton(AccessoriesListRow d, bool isDeleteITem = false)
  {
    GameObject go = GameObject.Instantiate(buttonPrefab);
    AvatarButton ab = go.GetComponent<AvatarButton>();



    ab.data = d;
    ab.scene = this;
    ab.clickSoundName = SubmitSoundName;

    // The icon name comes from the avatar ID, so ID 7 gives avatar7. An ID of -1 only gets a
    // sprite for types 100 to 102, named default-1, and otherwise keeps the prefab's sprite.
    if (d._avterID == -1) {
      if (d._itemType == 100 || d._itemType == 101 || d._itemType == 102) {
        ab.itemIcon.spriteName = string.Format("default{0}", d._avterID);
      }
    }
    else {
      ab.itemIcon.spriteName = string.Format("avatar{0}", d._avterID);
    }

    if (!isDeleteITem) {

      if (am.IsItemUnLock(d)) {
        ab.currentState = AvatarManager.AvaterState.UNLOCK;
      }
      else {
        ab.currentState = AvatarManager.AvaterState.LOCK;
      }
    }

    else {
      ab.currentState = AvatarManager.AvaterState.UNLOCK;
    }


 


    go.transform.SetParent(avaterListGrid.transform);
    go.transform.localScale = Vector3.one;
  }


  public void HidePlayerObject()
  {
    // Each named object must exist and be active, or Find returns null and the call throws; the
    // player scene's audio objects are destroyed.
    GameObject.Find("3rdPersonCamera").GetComponent<Camera>().enabled = false;
    GameObject.Find("UI").SetActive(false);
    GameObject.Find("UI Root").SetActive(false);
    GameObject.Find("EasyTouchControlsCanvas").SetActive(false);
    GameObject.Find("CompassNavigatorPro").SetActive(false);
    GameObject.Destroy(GameObject.Find("PlaylistController"));
    GameObject.Destroy(GameObject.Find("MasterAudio"));
  }

  public void UnlockItem(AvatarButton btn)
  {
    // When no ad is ready nothing happens and the item stays locked; otherwise the button is
    // remembered for the completion callback.
    if (Advertisement.IsReady()) {


      tmpAvaterButton = btn;

      ShowOptions options = new ShowOptions();
      //動画終了時に呼ばれる関数の登録
      options.resultCallback = MoviePlayComplate;

      Advertisement.Show("rewardedVideo", options);
    }


  }

  void MoviePlayComplate(ShowResult result)
  {
    // Only a finished ad unlocks the item; skipped or failed plays just log.
    switch (result)
    {
    case ShowResult.Finished:
        //リワード処理とか
        UnlockItemData();
        Debug.Log("動画再生完了");
        break;
    case ShowResult.Skipped:
        Debug.Log("スキップされました");
        break;
    case ShowResult.Failed:
        Debug.LogError("広告が表示されなかった");
        break;
    }
  }

  void UnlockItemData()
  {
    // Updates the button's shown state and passes the avatar ID to AvatarManager, then shows a
    // toast formatted as text:name, so text Unlocked and name Cap give Unlocked:Cap.
    tmpAvaterButton.currentState = AvatarManager.AvaterState.UNLOCK;
    am.UnlockItemUpdate(tmpAvaterButton.data._avterID);

    var a = TextManager.Instance.GetText(87);
    var b = TextManager.Instance.GetAvatarName(tmpAvaterButton.data._avterID);

    //アンロック時のトースト表示
    UIToasts.Instance.AddToasts(string.Format("{0}:{1}", a, b));
  }
}
