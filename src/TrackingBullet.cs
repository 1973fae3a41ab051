/*
 * Moves this object in two phases chosen by currentState. While TRACKING, it eases toward
 * trackingTarget plus trackingOffset and turns toward that point every frame. Entering ATTACK
 * resets the speed and step counter and faces attackTarget. It then flies along its forward axis,
 * steering only for the first attackTrackingLimit frames. The first trigger contact during ATTACK
 * sets HIT, which stops both per-frame handlers, and spawns hitEffect at the collider. Only HIT is
 * set here; the move into ATTACK comes from whatever writes currentState.
 */
using UnityEngine;
using UniRx.Triggers;
using UniRx;
using System;

public class TrackingBullet : MonoBehaviour {
	public enum STATE
	{
		TRACKING = 0,
		ATTACK = 1,
		HIT = 2
	};

	public STATE currentState;

	public Transform trackingTarget;

	public Transform attackTarget;
	//追尾処理のオフセット
	public Vector3 trackingOffset = Vector3.zero;
	//追尾速度
	public float smoothing = 5f;
	//回転速度
	public float slerpSpeed = 0.3f;
	//移動速度
	public float attackSpeed = 0.5f;
	/// <summary>
	/// Each ATTACK frame clamps attackSpeed into this range, so with both bounds at 0.5 the speed
	/// stays 0.5 whatever the acceleration is.
	/// </summary>
	public float attackSpeedMin = 0.5f;
	public float attackSpeedMax = 0.5f;

	public float attackSpeedAcceleration = 0.01f;
	//追尾を解除するまでの移動数
	public int attackTrackingLimit = 5;
	/// <summary>
	/// The attackSpeed captured at Start and restored on every entry into ATTACK, so a repeated
	/// attack starts from the initial speed, not the accelerated one.
	/// </summary>
	private float attackDefaultSpeed;

	/// <summary>
	/// Counts Update frames spent in ATTACK since it was last entered; it limits how long steering
	/// lasts.
	/// </summary>
	private int trackingCnt;

	public GameObject hitEffect;


	void Start () {
		attackDefaultSpeed = attackSpeed;
		var currentStateObservevable = this.ObserveEveryValueChanged(x => currentState).Publish();
		Observable.Concat(currentStateObservevable);

		currentStateObservevable.Where (x => x == STATE.ATTACK).Subscribe (x => {
			attackSpeed = attackDefaultSpeed;
			trackingCnt = 0;
			transform.LookAt (attackTarget);
		}).AddTo (gameObject);

		currentStateObservevable.Where (x => x == STATE.HIT).Subscribe (x => {

		}).AddTo (gameObject);
		// Connect runs after both filtered subscriptions are attached, so neither misses a state
		// change.
		currentStateObservevable.Connect().AddTo (gameObject);

		var conect = this.UpdateAsObservable().Publish();
		conect.Connect();

		// Position uses a frame-rate-scaled factor: with smoothing 5 at 60 fps it is about 0.083,
		// closing roughly 8% of the remaining gap per frame. The rotation uses a fixed 0.3 per
		// frame.
		conect.Where (x => currentState == STATE.TRACKING).Subscribe (x => {
			var targetPosition = trackingTarget.position + trackingOffset;
			//ターゲットとの差分を計算し
			var wantedRotation = Quaternion.LookRotation(targetPosition - transform.position);
			//対象に回転量を与える

			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, slerpSpeed);
			//位置を補間する
			transform.position = Vector3.Lerp (transform.position, targetPosition, smoothing * Time.deltaTime);
		}).AddTo (gameObject);

		conect.Where (x => currentState == STATE.ATTACK).Subscribe (x => {
			// With the default limit of 5, the bullet turns toward attackTarget for its first five
			// ATTACK frames and then keeps its heading.
			if(trackingCnt < attackTrackingLimit) {
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(attackTarget.position - transform.position), slerpSpeed);
			}
			attackSpeed += attackSpeedAcceleration;
			attackSpeed = Mathf.Clamp(attackSpeed, attackSpeedMin, attackSpeedMax);
			// The step is per frame, not per second, so a speed of 0.5 moves 0.5 units every
			// Update at any frame rate.
			transform.position += transform.forward * attackSpeed;

			trackingCnt++;

		}).AddTo(gameObject);

		// Take(1) handles only the first contact made during ATTACK. Switching to HIT stops both
		// Update handlers, so the bullet stays where it hit.
		this.OnTriggerEnterAsObservable().Where(x => currentState == STATE.ATTACK).Take (1).Subscribe (x => {
			currentState = STATE.HIT;
			if(hitEffect != null) {
				GameObject go = (GameObject)Instantiate(hitEffect);
				go.transform.position = x.transform.position;
			}
		}).AddTo (gameObject);
	}
}
