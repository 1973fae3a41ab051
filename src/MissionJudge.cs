/*
 * Tracks mission progress. Each ClearUpdate call, or AddManualCount when manual counting is on,
 * raises a counter, refreshes the mission label and HUD, and plays sounds. Once the counter
 * reaches the total fixed in Start, it reports the clear to GameScene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using System;

public class MissionJudge : SingletonMonoBehaviour<MissionJudge> {

	public string missionTitle;

	//要求されている達成条件タイプ
	public List<MissionTarget> targetList;

	[SerializeField]
	int _totalCnt;

	[SerializeField]
	int _cnt;

	//マニュアルカウント
	public int manualCount;
	public bool useManualCouint;


	void Start () {

		_totalCnt = targetList.Count();

		// The manual count replaces the target count, so AddManualCount drives progress instead.
		if (useManualCouint)
		{
			_totalCnt = manualCount;
		}

		_cnt = 0;
	}
	
	public void ClearUpdate(MissionTarget mt)
	{
		
		AddCount();
	}


	public void AddManualCount()
	{
		if (useManualCouint)
		{
			AddCount();
		}
	}


	private void ShowResult()
	{
		MissionText.instance.messageComplate.First().Subscribe(x=> 
		{
		}).AddTo(this.gameObject);

		GameScene.instance.MissionClear();

	}


	void AddCount()
	{
		_cnt++;

		// This runs on the reaching call and on every later call, since the counter keeps rising.
		// It is skipped while MissionText.instance is null.
		if (_cnt >= _totalCnt && MissionText.instance != null)
		{
			//表示
			ShowResult();
		}

		UpdateText();

		if (ObjectManager.instance != null)
		{
			ObjectManager.Instance.player.hud.FadeText(missionTitle + " " + _cnt + "/" + _totalCnt, 4, 1);
		}

		DarkTonic.MasterAudio.MasterAudio.PlaySound("MissionUpgrade");

		Observable.Timer(TimeSpan.FromSeconds(0.5)).Take(1).Subscribe(x =>
		{
			DarkTonic.MasterAudio.MasterAudio.PlaySound("GreatSE");
		}).AddTo(this.gameObject);
	}


	public void UpdateText()
	{
		// With a total of 3 and a counter of 1, the label reads "title 1/3". A single-step mission
		// shows only the title.
		if (_totalCnt > 1)
		{
			ObjectManager.instance.buttons.missionInfo.text = missionTitle + " " + _cnt + "/" + _totalCnt;
		}
		else
		{
			ObjectManager.instance.buttons.missionInfo.text = missionTitle;
		}
	}
}
