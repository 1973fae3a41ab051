using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System.Linq;
using Google2u;
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine.Advertisements;
#if UNITY_EDITOR
using UnityEditor;
#endif


public class MainMenuScene : GameCore {

	public enum MainMenuState
	{
		INIT,
		HIDE
	}

	public MainMenuState state;


	/// <summary>
	/// 学徒レベル　+　学徒P　の表示
	/// </summary>
	public UILabel studentCouncilPointLabel; 

	public NguiButtonRx missionButton;
	public NguiButtonRx upgradeButton;
	public NguiButtonRx settingButton;
	public NguiButtonRx viewSettingButton;
	public NguiButtonRx shopButton;
	public NguiButtonRx backButton;
	public NguiButtonRx avatarButton;

	public GameObject menuScene;

	public GameObject missionScene;

	public GameObject upgradeScene;

	public GameObject shopScene;

	public NguiButtonRx presentButton;

	public UILabel rewardTimerText;

	public int rewardInterval = 30;

	public int showRewardStage = 3;//報酬が表示されるステージ


	public TSaveDataManager sm;

	
	public TutorialManager t1;
	public TutorialManager t2;
	public TutorialManager t3;
	public TutorialManager t4;
	public string buttonClickSoundName;

	// Use this for initialization
	void Start () {
		SingletonMonoBehaviour<GameSpeed>.Instance.SetVsync(false);

		sm = TSaveDataManager.Instance;
		TSaveDataManager.Instance.Load();


		this.ObserveEveryValueChanged(x => sm.data.useStudentCouncilPointTotal).Subscribe(x => {
			UpdateStudentCouncilPoint();
		}).AddTo(gameObject);


		this.ObserveEveryValueChanged(x => ParamManager.Instance.GetNowPoint()).Subscribe(x => {
			UpdateStudentCouncilPoint();
		}).AddTo(gameObject);


		//MissionSceneへ↓↓

		missionButton.OnButtonClickObservable
		.Where(x => x.state == NguiButtonRx.ButtonState.Click)
		.Do(x=> 
        {
			PlaySoundButton();
			state = MainMenuState.HIDE;
        })
			.DelayFrame(10) 
			.Subscribe(x=> ShowMission()
		).AddTo(this.gameObject);


		//UpdateSceneへ↓

		upgradeButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Do(x =>
			{
				PlaySoundButton();
				state = MainMenuState.HIDE;
			})
			.DelayFrame(10)
			.Subscribe(x => ShowUpgrade()
		).AddTo(this.gameObject); 


		shopButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => {
				PlaySoundButton();
				LoadScene("Browser");
			}).AddTo(this.gameObject);


		//ViewSettingSceneへ↓

		viewSettingButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => { 
				PlaySoundButton();

				LoadScene("ViewSetting");
			}).AddTo(this.gameObject);



		settingButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => {
				PlaySoundButton();

				LoadScene("BattleLogScene");
			}).AddTo(this.gameObject);


		backButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => {
				PlaySoundButton();

				LoadScene("NCMBScene");
			}).AddTo(this.gameObject);


		avatarButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => {
				PlaySoundButton();
				LoadScene("AvaterScene");

			}).AddTo(this.gameObject);





		//新規アップデート情報（新規アイテム情報)
		var shopItems = ShopItemManager.Instance.GetShopItems();

		if (sm.data.shopItemTotal < shopItems.Count)
        {
			sm.data.shopItemTotal = shopItems.Count;
			UIToasts.Instance.AddToasts(TextManager.Instance.GetText(45));

			sm.Save();
        }

		var itemDeliveryUpdateData = ShopItemManager.Instance.ItemDeliveryUpdate();
		if (itemDeliveryUpdateData.Count > 0)
        {
			for (int i = 0; i < itemDeliveryUpdateData.Count; i++)
            {
				UIToasts.Instance.AddToasts(TextManager.Instance.GetDeliverComplateText(itemDeliveryUpdateData[i].itemID));
            }
        }

		//初回チュートリアル


		if (sm.data.tutorialID == 0)
        {
			t1.ShowTutorial();

			t1.onComplate.First().Subscribe(x =>
			{
				sm.data.tutorialID = 1;
				sm.Save();
			}).AddTo(this.gameObject);
		} 





        //　■広告再生

        presentButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Take(1)
			.Subscribe(x => {
				ShowOptions options;

                var st = new ShowOptions()
               {
	                resultCallback = MoviePlayComplate,
                }; 

				options = st;

				Advertisement.Show("rewardedVideo", options);


            }).AddTo(this.gameObject);



        //広告の表示
        Observable.Timer(TimeSpan.FromSeconds(1.0f)).Subscribe(x =>
		{
			ShowRewardView();
				
		}).AddTo(this.gameObject); //プレゼントの箱


	}


	public void ShowRewardView()
	{
		rewardTimerText.text = string.Empty;

		if (RewardShowCheck())
		{
			ShowRewardBox();
		}
		else
		{
			//開くまでにかかる時間計算
			var openTime = sm.sm.BinaryToTime(sm.data.lastRewardTime);

			openTime = openTime.AddMinutes(rewardInterval);

			this.UpdateAsObservable().Where(x => (sm.data.lastRewardTime.Length > 0))
				.Subscribe(x => {

					var flag = RewardShowCheck();

					var nextOpenTime = openTime - System.DateTime.Now;
					if (nextOpenTime.TotalSeconds > 0)
					{
						rewardTimerText.text = TextManager.Instance.GetRewardCountTimeText((new DateTime(0) + nextOpenTime).ToString("mm:ss"));
					}
					else
					{
						rewardTimerText.text = string.Empty;


						if (flag)
						{
							ShowRewardBox();
						}
					}

					if (!ScsUtilManager.Instance.RewardStageCheck(showRewardStage)) //2017/08/05 stage4以降のみタイマー表示
					{
						rewardTimerText.text = string.Empty;
					}

				}).AddTo(this.gameObject);
		}
	}



	public void ShowUpgrade()
	{
		state = MainMenuState.HIDE;

		upgradeScene.SetActive(true);
		missionScene.SetActive(false);
		menuScene.SetActive(false);

		shopScene.SetActive(false);
	}


	public void ShowShop()
    {
		state = MainMenuState.HIDE;

		shopScene.SetActive(true);
		upgradeScene.SetActive(false);
		missionScene.SetActive(false);
		menuScene.SetActive(false);
    }


	public void ShowMission()
	{
		state = MainMenuState.HIDE;

		missionScene.SetActive(true);
		menuScene.SetActive(false);
		upgradeScene.SetActive(false);

		shopScene.SetActive(false);
	}

	public void ShowMenu()
	{
		state = MainMenuState.INIT;
		menuScene.SetActive(true);
		missionScene.SetActive(false);
		upgradeScene.SetActive(false);

		shopScene.SetActive(false);
	}


	public void UpdateStudentCouncilPoint()
	{
		studentCouncilPointLabel.text = string.Format("{0}:{1}", 
			                                TextManager.Instance.GetText(14),
			                                ParamManager.Instance.GetNowPoint());
	}


	public bool RewardShowCheck()
	{
		bool flag = false;

		if (sm.data.lastRewardTime.Length > 0)
		{
			var lastDt = sm.sm.BinaryToTime(sm.data.lastRewardTime);
			lastDt = lastDt.AddMinutes(rewardInterval);
			var nextOpenTime = lastDt - System.DateTime.Now;
			if (nextOpenTime.TotalSeconds <= 0 ) {
				flag = true;
			}
				
		}
		else
		{
			flag = true;
		}

		if (flag)
		{
			flag = ScsUtilManager.Instance.RewardStageCheck(showRewardStage); //2017/08/05 stage4以降のみ出現判定
		}

		if (!Advertisement.IsReady())
		{
			flag = false;
		}

		Debug.Log("りわーど="+flag);

		return flag;
	}

	/// <summary>
	/// プレゼントの箱の表示
	/// </summary>
	public void ShowRewardBox()
	{
		var sca = presentButton.GetComponent<StateChangeActionCore>();

		sca.Show(0); //0は表示 //MainMenuSceneに配置	

		Debug.Log("リワード表示");
	}


	public void PlayReward()
	{
	}


	public void PlaySoundButton()
	{
		MasterAudio.PlaySound(buttonClickSoundName);
	}

	private void MoviePlayComplate(UnityEngine.Advertisements.ShowResult result)
    {
		switch (result)
        {
			//再生完了
			case ShowResult.Finished:
				SetReward();//動画の再生が完了した時に報酬をセット
				break;

			//再生がスキップされた
			case ShowResult.Skipped:
				Debug.Log("スキップされました");
				break;

			//再生を試みたが失敗した
			case ShowResult.Failed:
				Debug.LogError("広告が表示されなかった");
				break;
		}
    }

	
	//リワードセット(広告が最後まで再生されたら)
	public void SetReward()
	{
		presentButton.gameObject.SetActive(false);

		int expVal = RewardManager.Instance.GetReward();
		var exp = sm.data.totalExp;

		var expNum = exp + expVal * 2;

		sm.data.lastRewardTime = sm.sm.TimeToBinary(System.DateTime.Now);
		sm.data.totalExp = expNum;

		sm.Save();

		sm.data.totalExp = exp;

        DOTween.To(() =>  sm.data.totalExp,
				   (n) => sm.data.totalExp = n, 
				   expNum, 2)
			.SetEase(Ease.Linear)
			.OnComplete(() => 
            {
				UIToasts.Instance.AddToasts(TextManager.Instance.GetRewordPointGetText(expVal));
			});


		Debug.Log("動画再生完了");
	}


}
