/*
 * At startup, after the first scene loads, InitScene is loaded additively alongside it.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

public class GameInit : MonoBehaviour {
	[RuntimeInitializeOnLoadMethod]
	static void Initialize () {

        SceneManager.LoadScene("InitScene",LoadSceneMode.Additive);

    }

}
