/*
 * Sets up the title screen. It shows a review button when a reward-stage check with 10 passes and
 * picks the screen size from a saved half-resolution flag. It wires button clicks to loading the
 * main menu or opening external pages, and displays the app version.
 */
using System;
using UniRx;
using UnityEngine;

public class TitleScene : GameCore {
	public NguiButtonRx start;
	public UILabel versionText;

	public NguiButtonRx twitterButton;

	public NguiButtonRx reviewButton;

	public string twitterURL;

	// Use this for initialization
	void Start () {
		// The review button is only switched on here, never off, so otherwise it keeps its state
		// from the scene.
		if (SingletonMonoBehaviour<ScsUtilManager>.Instance.RewardStageCheck(10))
		{
			reviewButton.gameObject.SetActive(true);
		}

		// First() takes a single click, so repeated taps cannot load MainMenu twice; AddTo
		// disposes the subscription when this object is destroyed.
		start.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click).First().Subscribe(x => {
			SingletonMonoBehaviour<LevelManager>.Instance.sceneManager.LoadScreen("MainMenu");
		}).AddTo(gameObject);

		//1136だと重い端末で処理が余裕をもって行えないシーンがあるとの報告があったので、
		//解像度半分の設定になっている場合は568に設定する
		if (SingletonMonoBehaviour<TSaveDataManager>.Instance.data.isResolutionHalf)
		{
			// 568×320 is exactly half of 1136×640 in each dimension.
			SingletonMonoBehaviour<ScreenRate>.Instance.ChangeSize(568, 320);
		}
		else
		{
			SingletonMonoBehaviour<ScreenRate>.Instance.ChangeSize(1136, 640);
		}

		//ツイッターボタン
		twitterButton.OnButtonClickObservable
					 .Where(x => x.state == NguiButtonRx.ButtonState.Click)
					 .Subscribe(x =>
					 {
						 Application.OpenURL(twitterURL);
					 }
					 ).AddTo(gameObject);

		//レビュー
		reviewButton.OnButtonClickObservable
				 .Where(x => x.state == NguiButtonRx.ButtonState.Click)
				 .Subscribe(x =>
				 {
					 // The store link is built from the running app's bundle identifier, so it
					 // points at whichever build is installed.
					 Application.OpenURL(string.Format("https://play.google.com/store/apps/details?id={0}", Application.bundleIdentifier));
				 }
				 ).AddTo(gameObject);

		versionText.text = string.Format("Ver.{0}", Application.version);
	}
}
