/*
 * Drives the player scene's menu layer by subscribing, in Start, to NGUI button click streams
 * through UniRx. The view-setting and weapon-equipment screens are loaded additively: the menu UI
 * is hidden, the loaded screen's system object is found by name, and the chain waits on its
 * unloadStream before it restores the UI and reapplies settings. A per-screen flag blocks a second
 * load while a screen is open. Retry and back share one lock, so the first press wins. The death
 * camera's stream reveals the game-over text and buttons that Awake hid, and the share button
 * captures a screenshot and passes it to SocialConnector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using UniRx;
using Google2u;
using DG.Tweening;
using UnityEngine.Advertisements;



public class PlayerScene : GameCore {
    public NguiButtonRx settingButton;
    public NguiButtonRx weaponSettingButton;
    public Canvas canvasView;
    public GameObject nguiView;
    public ETCJoystick moveStickView;
    public LoadCameraSetting camSetting;

    public vMeleeManager playerVmm;

    public DeadCamera dcam;

    public GameObject deadText;
    //ゲームオーバーボタン
    public GameObject gameOverButtons;
    //リトライボタン
    public NguiButtonRx retryButton;
    //もどるボタン
    public NguiButtonRx backButton;
    //SNSボタン
    public NguiButtonRx snsButton;

    /// <summary>
    /// Set when a screen's load starts and cleared only when its unloadStream emits, so clicks in
    /// between are filtered out.
    /// </summary>
    bool isShowViewSetting = false;
    bool isShowWeaponSetting = false;
    
    //ボタンを押したときのロックフラグ
    bool isButtonEnable = true;


    void Awake()
    {

        // Hidden here so they stay off until dcam.deadStream emits true in Start.
        deadText.SetActive(false);
        gameOverButtons.SetActive(false);
    }

    // Use this for initialization
    void Start () {
        //設定画面ボタンを押したときの処理
        settingButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Where(x => isShowViewSetting == false)
           .Do(x =>
           {
               isShowViewSetting = true;
               MenuViewVisible(false);

           })
           .SelectMany(x =>
            {
                return SceneManager.LoadSceneAsync("ViewSetting", LoadSceneMode.Additive).AsObservable<AsyncOperation>();
            })
           .Select(x =>
           {
               // Runs after the additive load has completed, so the object named
               // "ViewSettingSystem" in the loaded scene can be found; if the name is not found,
               // GetComponent is called on null.
               GameObject viewSettingSystem = GameObject.Find("ViewSettingSystem");

               return viewSettingSystem.GetComponent<ViewSetting>();
           })
           .Do(x =>
           {
               x.backButtonDestroy = true;

           })
           .SelectMany(x =>
           {
               // The restore below runs when the settings screen signals its unload, not when it
               // finishes loading.
               return x.unloadStream;
           })
           .Subscribe(x =>
            {
                MenuViewVisible(true);
                isShowViewSetting = false;
                // Reapplies the camera and input settings so that changes made on the screen take
                // effect once it closes.
                camSetting.UpdateViewSetting();
                SingletonMonoBehaviour<ObjectManager>.Instance.moveCamera.UpdateInputSetting();

            })
            .AddTo(gameObject);


        //武器設定画面ボタンを押したときの処理
        weaponSettingButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Where(x => isShowWeaponSetting == false)
           .Do(x =>
           {
               isShowWeaponSetting = true;
               MenuViewVisible(false);
               if(SingletonMonoBehaviour<ObjectManager>.Instance != null)
               {
                   // Camera input stays off while the weapon screen is open and is turned back on
                   // in the Subscribe below; both steps are skipped when no ObjectManager instance
                   // exists.
                   SingletonMonoBehaviour<ObjectManager>.Instance.moveCamera.inputEnable = false;
               }

           })
           .SelectMany(x =>
           {
               return SceneManager.LoadSceneAsync("WeaponEquipmentUI", LoadSceneMode.Additive).AsObservable<AsyncOperation>();
           })
           .Select(x =>
            {
                GameObject weaponSetting = GameObject.Find("WeaponSettingSystem");

                return weaponSetting.GetComponent<WeaponEquipmentManager>();
            })
            .SelectMany(x =>
            {
                return x.unloadStream;
            })
            .Subscribe(x =>
            {
                if (SingletonMonoBehaviour<ObjectManager>.Instance != null)
                {
                    SingletonMonoBehaviour<ObjectManager>.Instance.moveCamera.inputEnable = true;
                }
                MenuViewVisible(true);
                isShowWeaponSetting = false;
                

            })
            .AddTo(gameObject);


        retryButton.OnButtonClickObservable
                   .Where(x => isButtonEnable == true)
                   .Where(x => x.state == NguiButtonRx.ButtonState.Click)
                   .Subscribe(x =>
                   {
                       // isButtonEnable is shared with backButton and is never reset in this
                       // class, so after either press neither button acts again.
                       isButtonEnable = false;
                       
                       LoadScene("Loading");
                   })
                   .AddTo(gameObject);

        backButton.OnButtonClickObservable
            .Where(x => isButtonEnable == true)
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x =>
            {
                isButtonEnable = false;
                SingletonMonoBehaviour<LevelManager>.Instance.sceneManager.LoadScreen("MainMenu");
            })
            .AddTo(gameObject);

        snsButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x =>
            {
                // The coroutine is started by name, so the string must match the method name;
                // there is no lock, so each click starts another capture.
                StartCoroutine("CreateScreenShot");
            }).AddTo(gameObject);

        //ゲームオーバーになったとき
        dcam.deadStream.Where(x => x == true).Subscribe(x =>
        {
            SingletonMonoBehaviour<ObjectManager>.Instance.buttons.timeText.gameObject.SetActive(false);
            deadText.SetActive(true);
            gameOverButtons.SetActive(true);


        }).AddTo(gameObject);

        SingletonMonoBehaviour<ObjectManager>.Instance.buttons.SetUnlockSkill();
    }

    //メニュー画面の独自UI
    public void MenuViewVisible(bool value)
    {
        canvasView.enabled = value;
        nguiView.SetActive(value);
        moveStickView.enabled = value;
        // The navigator is faded through alpha rather than deactivated.
        if (value)
        {
            camSetting.navigator.alpha = 1.0f;
        }
        else
        {
            camSetting.navigator.alpha = 0.0f;
        }
    }
	
    public void SetPlayerTransform(Transform tf)
    {
        // Only position and rotation are copied; scale is left unchanged.
        playerVmm.gameObject.transform.position = tf.position;
        playerVmm.gameObject.transform.rotation = tf.rotation;
    }

    public void ChangeDefaultAttackID(int attackID)
    {
        playerVmm.rightArmHitbox.MoveSet_ID = attackID;

        // With a weapon in either hand, the new ID is stored on the right-arm hitbox, but
        // GetCombatID is not called here.
        if (HasEquippedWeapon() == false)
        {
            playerVmm.GetCombatID();
        }
    }

    

    public bool HasEquippedWeapon()
    {
        // Returns false only when both the right-arm and left-arm weapon slots are null.
        if (playerVmm.currentMeleeWeaponRA == null && playerVmm.currentMeleeWeaponLA == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    IEnumerator CreateScreenShot()
    {

        // The hour is not zero-padded, so a capture during a single-digit hour yields only one
        // hour digit.
        string fileName = string.Format("image_{0:yyyyMMdd_Hmmss}.png", DateTime.Now);
        // Assumes the capture lands under persistentDataPath, which is where CaptureScreenshot
        // writes a bare file name on mobile platforms.
        string imagePath = Application.persistentDataPath + "/" + fileName;
        Debug.Log("imgpath=" + imagePath);

        Application.CaptureScreenshot(fileName);

        // Waits for the frame to finish rendering and then one more second, so that the file
        // exists before it is shared.
        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(1);

        // In the editor the screenshot is still taken, but nothing is shared.
        if (Application.isEditor == false)
        {
            string message = string.Empty;
            string URL = string.Empty;
            // The message depends only on the system language, and the store link is built from
            // the bundle identifier.
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                message = string.Format("{0}", "#生徒会シミュレーター\n");
            }
            else
            {
                message = string.Format("{0}", "#StudentCouncilSimulator\n");
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                URL = string.Format("https://play.google.com/store/apps/details?id={0}", Application.bundleIdentifier);
            }
            else
            {
                URL = string.Format("https://play.google.com/store/apps/details?id={0}", Application.bundleIdentifier);
            }

            SocialConnector.SocialConnector.Share(message, URL, imagePath);
        }
    }


}
