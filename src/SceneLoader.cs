/*
 * Loads loadSceneList additively in order, starting each scene only after the previous one
 * completes, and publishes the fraction done on progress before each step.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using System;
using System.Linq;

public class SceneLoader : MonoBehaviour {

	public enum STATE{
		IDLE,
		LOAD_START,
		LOAD_COMPLATE,
		LOAD_ERROR
	
	}
	public STATE state;
	public string[] loadSceneList;
	[HideInInspector]
	public int loadCount = 0;
	public UniRx.Subject<float> progress;
	bool isLoad;
	public bool autoLoad;
	void Awake(){
		state = STATE.IDLE;
		progress = new UniRx.Subject<float>();
		if(autoLoad){
			LoadStart();
		}
	}

	public void LoadStart(){
		// isLoad is never cleared, so only the first call on an instance starts loading.
		if(isLoad){
			return;
		}
		isLoad = true;
		state = STATE.LOAD_START;
		Load();
	}

	void Load(bool isStart = true){
		if(isStart){
			loadCount = 0;
		}else{
			loadCount++;
		}
		// With three scenes, progress reports 0, 1/3, 2/3 and 1, and the call that reports 1 sets
		// LOAD_COMPLATE; an empty list reports NaN from 0/0 and completes at once.
		float stepValue = 1f * loadCount / this.loadSceneList.Length;
		progress.OnNext(stepValue);
		if(loadCount > this.loadSceneList.Length - 1){
			state = STATE.LOAD_COMPLATE;
			return;
		}

		SceneLoadStream loader = new SceneLoadStream();
		loader.SetSceneName(this.loadSceneList[loadCount]);
		loader.LoadStart();
		loader.subject.First().Subscribe(x => {
			Load(false);
			loader = null;
		}).AddTo(gameObject);
	}


}
