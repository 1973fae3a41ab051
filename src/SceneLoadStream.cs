/*
 * Wraps one additive scene load: set the name, call LoadStart, and subject emits true once when
 * that load completes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using System;
using System.Linq;

public class SceneLoadStream {

	public SceneLoadStream(){
		subject = new Subject<bool>();
	}

	//読み込み先のシーン名
	private string targetSceneName;
	public Subject<bool> subject;

	public void SetSceneName(string sceneName){
		this.targetSceneName = sceneName;
	}

	public void LoadStart(){
		// The load starts when LoadStart runs, because the SelectMany argument is evaluated at
		// that moment.
		this.ObserveEveryValueChanged(x => targetSceneName)
			.SelectMany(
				SceneManager.LoadSceneAsync(targetSceneName,LoadSceneMode.Additive).AsObservable() )
			.First()
			.Subscribe(x => {
				this.subject.OnNext(true);
			});
	}
}
