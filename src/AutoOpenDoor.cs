/*
 * Slides target along its local x to postion when a Player-tagged collider enters, and back to 0
 * when it exits, each over moveTimie seconds.
 */
using UnityEngine;
/// <summary>
/// オブジェクトに侵入したら、そのオブジェクトをスライドさせます
/// </summary>
public class AutoOpenDoor : MonoBehaviour {
	public Transform target;
	public float postion;
	public float moveTimie = 0.5f;
	public void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			LeanTween.moveLocalX (target.gameObject, postion , moveTimie);
		}
	}

	public void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player") {
			LeanTween.moveLocalX (target.gameObject, 0 , moveTimie);
		}
	}
}
