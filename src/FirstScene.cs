/*
 * Starts loading the Title scene asynchronously as soon as this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstScene : MonoBehaviour {
	private void Start(){
		SceneManager.LoadSceneAsync ("Title");
	}
}
