/*
 * Singleton that spawns copies of toastsObject under root and fades each out later. AddToasts
 * creates a copy and schedules it; DeleteToasts adds a TweenAlpha from 1 to 0 over fadeTime and
 * destroys the copy when the tween finishes.
 */
using UnityEngine;
using System;
using UniRx;
using DG.Tweening;

/// <summary>
/// UIの下の方に出るメッセージ群を制御するトースト管理クラス
/// </summary>
public class UIToasts : SingletonMonoBehaviour<UIToasts> {

  //----- params -----

  //親
	public Transform root;

  //メッセージ群が表示される
	public GameObject toastsObject;

	public float deleteTime = 3.0f;
	public float fadeTime = 0.4f;

  //----- method -----

  void Start () 
	{
	}

  public void AddToasts(string message)
	{
		GameObject t = Instantiate(toastsObject) as GameObject;
		t.GetComponentInChildren<UILabel>().text = message;
		t.transform.parent = root;

		// The timer is tied to this manager's gameObject, so toasts still pending when it is
		// destroyed are never faded.
		Observable.Timer(TimeSpan.FromSeconds(deleteTime))
			.First()
			.Subscribe(x => DeleteToasts(t))
			.AddTo(gameObject);
	}

	private void DeleteToasts(GameObject deleteTarget)
	{
		TweenAlpha tt = deleteTarget.AddComponent<TweenAlpha>();
		tt.from = 1.0f;
		tt.to = 0.0f;
		tt.duration = fadeTime;
		tt.PlayForward();
		// With the defaults a toast is fully shown for 3 seconds and destroyed at 3.4 seconds.
		EventDelegate.Set(tt.onFinished, () => {
			Destroy(deleteTarget);
		});

	}
}
