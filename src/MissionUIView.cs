/*
 * One mission entry in the selection list. Once data is assigned, the title and info labels are
 * filled from TextManager. The first click plays the start sound and waits half a second. It then
 * stores the mission as current, calls ShowAD(false) and loads the Loading scene.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;
using System;
using Google2u;

public class MissionUIView : GameCore
{
	public UILabel title;
	public UILabel info;
	public NguiButtonRx button;

	public UISprite clearIcon;

	public MissionRow data;
	public string missionStartSoundName;
	void Awake()
	{
		clearIcon.enabled = false;

		// First() fills the labels only once, so later changes to data are not shown.
		this.ObserveEveryValueChanged(x => data)
				.Where(x => x != null)
				.First()
				.Subscribe(x =>
			{
				title.text = TextManager.Instance.GetMissionTitleText(data);
				info.text = TextManager.Instance.GetMissionInfoText(data);

			}).AddTo(this.gameObject);

		this.button.OnButtonClickObservable
				.Where(x=>x.state == NguiButtonRx.ButtonState.Click)
				.Take(1)
				.Do(x=>
				{
					DarkTonic.MasterAudio.MasterAudio.PlaySound(missionStartSoundName);
				})
				.Delay(TimeSpan.FromSeconds(0.5))
				.Subscribe(x=>{
					MissionManager.Instance.data = data;
					RewardManager.Instance.ShowAD(false);
					 LoadScene("Loading");

				}).AddTo(this.gameObject);
	}

}
