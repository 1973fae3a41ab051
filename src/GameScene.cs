/*
 * Runs a mission scene through the STATE values, using UniRx streams that poll currentState every
 * frame. Awake takes one of two start-up paths. With mission data, it waits for MissionStart to
 * set START. Without it, it loads the Player and CutScene scenes additively and starts at once.
 * Both paths show the mission text, wait for it to finish, then move to PLAY, set the player's
 * stats and apply culling. A shared published state stream then handles CLEAR (unlock toasts, then
 * RESULT), RESULT (loads the Result scene) and the first PLAY seen with an ncmbID (starts NCMB).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using Invector;
using System.Timers;
using UnityEngine.UI;
using UniRx;
using DarkTonic.MasterAudio;
using Slate;

public class GameScene : SingletonMonoBehaviour<GameScene>
{
	/// <summary>
	/// Only this class assigns the state: IDLE in Awake, START from MissionStart, EFFECT while the
	/// mission text shows, PLAY after it, CLEAR from MissionClear and RESULT after the clear text.
	/// </summary>
	public enum STATE
	{
		IDLE,
		START,
		EFFECT,
		PLAY,
		PAUSE,
		ALERT,
		CLEAR,
		RESULT,
    EVENT,
	}


	public MissionText missionText;
   public PlayerScene ps;

	/// <summary>
	/// The streams poll this once a frame, so a value overwritten before the next poll is never
	/// seen by them.
	/// </summary>
	private STATE _currentState;
	public STATE currentState
	{
		get{ return _currentState;}
	}

  public Transform playerInitLocation;
  public NCMBGameScene ncmbGame;
  public CullingGroupSetting objectCulling;
  public CullingGroupSettingv_AI objectCullingVAI;

  /// <summary>
  /// needsNCMB is read when PLAY is observed, as one of the conditions for NCMBStart.
  /// </summary>
  public bool needsNCMB=true;

  /// <summary>
  /// isCallPolice turns on when policeCallCnt reaches policeLimit, and from then on CallThePolice
  /// does nothing.
  /// </summary>
  public bool isCallPolice;
  public int policeCallCnt;
  public int policeLimit=5;
  public GameObject policePrefab;
  public Transform policeStartPostion;

  public GameObject weaponsRoot;
	protected override void Awake()
	{

    	base.Awake();

		var mm = SingletonMonoBehaviour<MissionManager>.instance;
		var tm = SingletonMonoBehaviour<TextManager>.instance;
		_currentState = STATE.IDLE;
    // On low-spec devices, weaponsRoot and its children are destroyed before any play starts.
    if (SingletonMonoBehaviour<SpecManager>.instance.IsLowSpec ()) {
      Destroy (weaponsRoot);
    }
		// With mission data, the chain waits for START; without it, this scene loads its own
		// Player and CutScene scenes.
		if (mm != null && mm.data != null) {
			// SetAvatar runs on every observed state change until the First below ends this chain,
			// which happens when the mission text completes.
			this.ObserveEveryValueChanged (x => currentState)
        .Do (x => {
          SetAvatar();
        })
				.Where (x => currentState == GameScene.STATE.START)
				.Delay (System.TimeSpan.FromSeconds (0.2f))
				.Do (x => {
					// EFFECT is set 0.2 seconds after START is seen, so the START filter cannot
					// pass again.
					_currentState = STATE.EFFECT;
					// A "free" load name shows only the title; any other name puts "Mission {id}"
					// on its own line first, e.g. id 3 gives "Mission 3" above the title.
					if (mm.data._LoadSceneName == "free") {
						missionText.ShowText (tm.GetMissionTitleText (mm.data));
					} else {
						missionText.ShowText (string.Format ("Mission {0}\n{1}", mm.data._MissionID, tm.GetMissionTitleText (mm.data)));
					}
				})
				.SelectMany (x => missionText.messageComplate)
				.First ()
				.Subscribe (x => {
        // SelectMany waited for the text's completion and First took only its first value, so this
        // PLAY setup runs once; the cutscene is found by the saved cutSceneName, and
        // GameObject.Find only finds active objects.
        SingletonMonoBehaviour<TSaveDataManager>.Instance.data.lastSelectWeaponPosition = 0;
        SingletonMonoBehaviour<CutSceneManager>.instance.cut =GameObject.Find(SingletonMonoBehaviour<TSaveDataManager>.Instance.data.cutSceneName).GetComponent<Cutscene>();
					_currentState = STATE.PLAY;
          ps.MenuViewVisible(true);
					SetPlayerParams ();

          // Missions 1 and 2 activate and show their own tutorial object; other IDs get none.
          if (mm.data._MissionID == 1) {
            SingletonMonoBehaviour<ObjectManager>.instance.t1.gameObject.SetActive (true);
						SingletonMonoBehaviour<ObjectManager>.instance.t1.ShowTutorial ();
					} else if (mm.data._MissionID == 2) {
            SingletonMonoBehaviour<ObjectManager>.instance.t2.gameObject.SetActive (true);
						SingletonMonoBehaviour<ObjectManager>.instance.t2.ShowTutorial ();
					}

          SingletonMonoBehaviour<MissionJudge>.instance.missionTitle = tm.GetMissionTitleText(mm.data);
          SingletonMonoBehaviour<MissionJudge>.instance.UpdateText();

          // objectCulling is optional and gets the camera before its bounds are applied;
          // objectCullingVAI is applied on both paths.
          if (objectCulling != null) {
            objectCulling.Init(ObjectManager.instance.camera);
            objectCulling.ApplyBound();
          }
          
          objectCullingVAI.ApplyBound();
        })
			  	.AddTo(gameObject);

		} else {
			// Player loads first, GetPlayerScene then finds its PlayerSystem, and CutScene loads
			// after that, each one additively on top of this scene.
			SceneManager.LoadSceneAsync ("Player", LoadSceneMode.Additive)
				.AsObservable()
				.Do (x => {
					GetPlayerScene ();
				})
				.SelectMany (ao => SceneManager.LoadSceneAsync ("CutScene", LoadSceneMode.Additive)
					.AsObservable ()
					.Do (x => {
					})
				)
				.Delay (System.TimeSpan.FromSeconds (0.2f))		//	音を鳴らす前に遅延させないとAudioアセットを作り前にSingletonが死ぬ。
				.Do (x => {
					//キャラクター生成
					CreateNPC.instance.Create (true,string.Empty);

					// Here EFFECT is set directly, so this path does not need MissionStart.
					_currentState = STATE.EFFECT;
					missionText.ShowText (SingletonMonoBehaviour<MissionManager>.instance.NonTitleMission ());
				})
				.SelectMany (x => missionText.messageComplate)
				.First ()
				.Subscribe (x => {
        SingletonMonoBehaviour<TSaveDataManager>.Instance.data.lastSelectWeaponPosition = 0;
        SingletonMonoBehaviour<CutSceneManager>.instance.cut =GameObject.Find(SingletonMonoBehaviour<TSaveDataManager>.Instance.data.cutSceneName).GetComponent<Cutscene>();
					_currentState = STATE.PLAY;
          ps.MenuViewVisible(true);
					// On this path the player's rigidbody gets gravity and stops being kinematic
					// at PLAY.
					ObjectManager.instance.player._rigidbody.useGravity = true;
					ObjectManager.instance.player._rigidbody.isKinematic = false;
          if (objectCulling != null) {
            objectCulling.Init(ObjectManager.instance.camera);
            objectCulling.ApplyBound();
          }

          SetPlayerParams ();
          objectCullingVAI.ApplyBound();
          // SetAvatar is called here directly, since this path has no state-change observer that
          // calls it.
          SetAvatar();

        })
				.AddTo (gameObject);
		}

		// Publish and Connect let the three subscriptions below share one per-frame poll of
		// currentState instead of each polling on its own.
		var stateObs = this.ObserveEveryValueChanged (x => currentState).Publish();
    	stateObs.Connect();
    	// CLEAR hides the menu and shows the clear text; the unlock handling waits for that text
    	// to finish.
    	stateObs.Where (x => x == STATE.CLEAR)
			.Do (x => {
				ps.MenuViewVisible(false);
				missionText.ShowText ("MISSIN CLEAR!!");
			})
				.SelectMany (x => missionText.messageComplate)
			.First ()
			.Subscribe (x => {
				// The stage is marked cleared before the unlock list is read.
				mm.SetClearStage (mm.data._MissionID);

				bool unlockUpdate = false;
				var list = mm.GetUnlockMissionList (mm.data);
				list.ForEach(val=>{
					// The check uses the unlocked mission's group, saved below, so each entry
					// gets its toast only on the first clear.
					if (!mm.IsUnlockGroupe(val._GroupeID)){
						SingletonMonoBehaviour<UIToasts>.instance.AddToasts(
              string.Format ("Unlock!\n{0}", tm.GetMissionTitleText(val)));
						unlockUpdate = true;
					}
				});
				// Example: if the list holds group A, already unlocked, and group B, new, only B
				// gets a toast, but both are saved again; if every group is already unlocked,
				// nothing is saved.
				if (unlockUpdate) list.ForEach(val => mm.SetUnlockGroupe (val._GroupeID));
				// RESULT is set last, so the Result scene loads only after the unlocks are
				// handled.
				_currentState = STATE.RESULT;
			})
			.AddTo(gameObject);

		//ResultSceneに切り替え
		stateObs.Where (x => x == STATE.RESULT)
			.First ()
			.Subscribe (x => {
				// Result is loaded additively over this scene together with its sound, and First
				// stops it from loading twice.
				SceneManager.LoadSceneAsync("Result", LoadSceneMode.Additive);
				MasterAudio.PlaySound("Result");
			})
			.AddTo(gameObject);

    // The filters are checked at each emission, so NCMBStart runs only at a PLAY seen while ncmbID
    // is non-empty and needsNCMB is true, and at most once.
    stateObs.Where (x => !string.IsNullOrEmpty(SingletonMonoBehaviour<TSaveDataManager>.instance.data.ncmbID))
      .Where (x => needsNCMB == true)
      .Where(x=>x == GameScene.STATE.PLAY)
      .First()
			.Subscribe (x => {
				ncmbGame.NCMBStart();
			})
			.AddTo(gameObject);
		

	}

  /// <summary>
  /// Points AvatarManager at the player's animator before LoadSetItems applies the items to it.
  /// </summary>
  public void SetAvatar() {
    SingletonMonoBehaviour<AvatarManager>.instance.targetAnimator = ObjectManager.instance.player.animator;
    SingletonMonoBehaviour<AvatarManager>.instance.LoadSetItems(true);
  }

	/// <summary>
	/// Needs the Player scene loaded; a customStartPosition object, if present, replaces
	/// playerInitLocation before the player is moved there.
	/// </summary>
	public void GetPlayerScene(){
		ps = GameObject.Find ("PlayerSystem").GetComponent<PlayerScene> ();
			ps.MenuViewVisible(false);

		if(GameObject.Find("customStartPosition") != null)
			playerInitLocation = GameObject.Find("customStartPosition").transform;
		ps.SetPlayerTransform(playerInitLocation);
	}
  /// <summary>
  /// Max and current health both come from the life level, so the player starts at full health; max
  /// stamina comes from the stamina level.
  /// </summary>
  public void SetPlayerParams(){
    var dm = SingletonMonoBehaviour<TSaveDataManager> .instance;
    ObjectManager.Instance.player.maxHealth =  SingletonMonoBehaviour<ParamManager>.Instance.GetLife(dm.data.lifeLv);
    ObjectManager.Instance.player.currentHealth =  SingletonMonoBehaviour<ParamManager>.Instance.GetLife(dm.data.lifeLv);
    ObjectManager.Instance.player.maxStamina =  SingletonMonoBehaviour<ParamManager>.Instance.GetStamina(dm.data.staminaLv);
  }
	/// <summary>
	/// START only has an effect on the mission-data path, where it starts the mission text.
	/// </summary>
	public void MissionStart(){
			_currentState = STATE.START;
	}

	/// <summary>
	/// CLEAR is picked up by the shared stream on its next poll.
	/// </summary>
	public void MissionClear(){
		_currentState = STATE.CLEAR;
	}

  public void CallThePolice(Transform target){
    if (!isCallPolice ) {
      // The call is counted first, so isCallPolice turns on at the policeLimit-th call; the chaser
      // is still spawned on that call. With a limit of 5, five calls spawn police.
      policeCallCnt++;
      if (policeCallCnt >= policeLimit){
        isCallPolice = true;
      }

      GameObject chaseChara = Instantiate (policePrefab);
      // The clone is inactive while it is moved, so when it is switched back on, its OnEnable runs
      // at policeStartPostion.
      chaseChara.SetActive (false);
      chaseChara.transform.position = policeStartPostion.position;
      chaseChara.transform.rotation = policeStartPostion.rotation;
      chaseChara.SetActive (true);
      // Each spawn also fades a TextManager message into the player's HUD before the chase is set
      // up.
      ObjectManager.instance.player.hud.FadeText (TextManager.instance.GetText (46),4,1);
      ChaseSetting (target, chaseChara);


    }
  }

  public void ChaseSetting(Transform chaseTarget , GameObject chaseChara){

    // The Chase state and target are set one frame later, after the new character has had a frame
    // to start up; AddTo ends this chain if the scene object is destroyed.
    Observable.Return(0)
        .DelayFrame(1)
        .First()
        .Subscribe(x => {
          var chara = chaseChara.GetComponent<v_AIController>();
          chara.currentState = v_AIMotor.AIStates.Chase;
          chara.SetManualTarget (chaseTarget);
        }).AddTo(gameObject);

  }
}
