/*
 * Switches scenes in two ways, each holding activation back until the load reaches 0.9. LoadScene
 * starts a fade-out and switches to Loading at once. LoadNextScene waits 30 more frames, then runs
 * FadeView's IN_OUT pass.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using System;
using System.Linq;

public class SceneLoadManager : SingletonMonoBehaviour<SceneLoadManager> {

	public FadeView fv;
	public string nextSceneName;

	public void LoadScene(){

		// Held back at 0.9 progress, where the fade-out starts and the scene is switched.
		AsyncOperation ao = SceneManager.LoadSceneAsync("Loading",LoadSceneMode.Single);
        ao.allowSceneActivation = false;
        this.ObserveEveryValueChanged(x => ao.progress)
            .Where(x => x == 0.9f)
            .Subscribe(x => {
                fv.state = FadeView.FadeState.OUT;
                ao.allowSceneActivation = true;
            });
	}

	public void LoadNextScene(){
		AsyncOperation ao = SceneManager.LoadSceneAsync(nextSceneName,LoadSceneMode.Single);
        ao.allowSceneActivation = false;

		this.ObserveEveryValueChanged(x => ao.progress)
            .Where(x => x == 0.9f)
            .DelayFrame(30)
            .Do(x => {
                fv.state = FadeView.FadeState.IN_OUT;
            }).SelectMany( x => fv.onComplate)
            .Subscribe(x => {
                // Activation happens on the first onComplate, when the image is fully opaque, so
                // the switch is hidden; the following OUT pass fades the image away.
                ao.allowSceneActivation = true;
            }).AddTo(gameObject);
	}
}
