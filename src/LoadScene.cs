/*
 * Loads the Player, stage, mission and cut scenes additively one after another, each step waiting
 * for the previous load. It then fades the loading panel out, destroys deleteItems and starts the
 * mission. Between loads it sets up what just arrived: it hides the player menu, enables player
 * physics and creates NPCs for the mission. The loading bar moves to 0.3, then 0.6, then 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UniRx;
using DG.Tweening;

public class LoadScene : MonoBehaviour {
	public UIPanel panel;
	public UISlider loadingBar;
	public GameObject[] deleteItems;
	public string stageSceneName = "GameStage";
	public string playerSceneName = "Player";
	public string cutSceneName = "CutScene";
	public float fadeTime = 1f;



	void Start () {
		var mm = SingletonMonoBehaviour<MissionManager>.Instance;

		Observable.Return(1)
		.Do(x => {
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		})
		.SelectMany(_ => SceneManager.LoadSceneAsync(playerSceneName,LoadSceneMode.Additive).AsObservable() )
		.Do(x => {
			// This runs only after the Player scene load completes, so the Find depends on that
			// order.
			GameObject.Find("PlayerSystem").GetComponent<PlayerScene>().MenuViewVisible(false);
			loadingBar.value = 0.3f;
		})
		.SelectMany(_ => SceneManager.LoadSceneAsync(stageSceneName,LoadSceneMode.Additive).AsObservable() )
		.Do(x => {
			SingletonMonoBehaviour<ObjectManager>.Instance.player._rigidbody.useGravity = true;
			SingletonMonoBehaviour<ObjectManager>.Instance.player._rigidbody.isKinematic = false;
			loadingBar.value = 0.6f;
		})
		.SelectMany(_ => SceneManager.LoadSceneAsync(mm.data._LoadSceneName, LoadSceneMode.Additive).AsObservable() )
		.First()
		.SelectMany( _ => SceneManager.LoadSceneAsync(cutSceneName,LoadSceneMode.Additive).AsObservable())
		.Do(x => {
			// A lock name of none means no attack lock and is passed on as an empty string.
			string lockAtkName = mm.data._atkNameLock;
			if(lockAtkName == "none"){
				lockAtkName = string.Empty;
			}
			SingletonMonoBehaviour<CreateNPC>.Instance.createValue = SingletonMonoBehaviour<SpecManager>.Instance.GetCreateNPC(false, false);
			SingletonMonoBehaviour<CreateNPC>.Instance.createTeacherValue = SingletonMonoBehaviour<SpecManager>.Instance.GetCreateNPC(true, false);
			SingletonMonoBehaviour<CreateNPC>.Instance.Create(true,lockAtkName);
		}).First()
		.Do(x => {
			SingletonMonoBehaviour<GameScene>.Instance.GetPlayerScene();
		})
		.Subscribe(x => {
			loadingBar.value = 1f;
			// deleteItems are destroyed and the mission is started only once the panel is fully
			// transparent.
			DOTween.To(() => panel.alpha,(float alpha) => panel.alpha = alpha,0f,this.fadeTime)
			.OnComplete(() => {
				deleteItems.ToList().ForEach(go => {
					Destroy(go);
				});
				SingletonMonoBehaviour<GameScene>.Instance.MissionStart();
			});
		})
		.AddTo(gameObject);
	}
}
