/*
 * Steers an object toward target each frame; the turn rate and forward speed follow two curves
 * over tweenTime and are offset by random amounts once in Start.
 */
using UnityEngine;

public class SoulEffect : MonoBehaviour {

	public Transform target;
	public float smooth=0.3f;
	public float smoothRandMin;
	public float smoothRandMax;

	public float smoothAdd=0.02f;
	[SerializeField]
	public AnimationCurve curveSmooth;

	public float speedRandMin;
	public float speedRandMax;

	public float speed = 0.2f;

	[SerializeField]
	public AnimationCurve curve;

	public float distance=5;

	public float startTime;

	public float tweenTime = 1;
	public GameObject deleteEffect;
	void Start () {
		startTime = Time.time;
		var addSmooth = Random.Range (smoothRandMin, smoothRandMax);
		smooth += addSmooth;
		addSmooth = Random.Range (speedRandMin, speedRandMax);
		speed += addSmooth;

	}

	void Update () {
		// diff is the tween's progress, e.g. 0.5 after half of tweenTime, and it goes above 1 once
		// the tween ends.
		var diff = (Time.time - startTime) / tweenTime;
		var c = curve.Evaluate (diff);
		var s = curveSmooth.Evaluate (diff);
		// Slerp clamps its factor at 1, so once s times smooth reaches 1, the object faces target
		// fully.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target.position - transform.position),s* smooth);
		transform.position += transform.TransformDirection (Vector3.forward)* c * speed;


		// Within distance, the object is destroyed only once the tween has ended, and the delete
		// effect spawns then, once.
		if (Vector3.Distance (target.transform.position, transform.position) < distance) {
			if (diff > 1) {
				var updateObject = Instantiate (deleteEffect) as GameObject;
				updateObject.transform.position = transform.position;
				Destroy (gameObject);
			}
		}
		if (diff > 1) {
			// After the tween, smooth grows by smoothAdd every frame, e.g. from 0.3 to 0.5 after
			// ten frames, which tightens the turn.
			smooth += smoothAdd;
		}
	}
}
