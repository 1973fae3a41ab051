/*
 * Makes a weapon object wander the NavMesh until a Player picks it up. Changes of the transform's
 * root drive the state. A Player-tagged root means CATCH: the agent is disabled and optional speed
 * and stop-distance overrides go to the holder's vChangeParams. Any other root, when an Animator
 * exists, re-enables the agent, waits a frame, restarts the move animation, picks a new goal and
 * undoes the overrides. In MOVE, per-frame handlers choose a fresh random goal after arrival or
 * whenever the agent has no path.
 */
using UnityEngine;
using UniRx.Triggers;
using UniRx;

public class WeaponMoveItem : MonoBehaviour {
	public enum STATE
	{
		IDLE = 0,
		MOVE = 1,
		CATCH = 2
	};
	
	public STATE currentState;

	//移動先
	public NavMeshAgent agent = null;
	public Transform target;
	public vMeleeWeapon weapon;
	public Vector3 goalPostion;
	public Rigidbody rig;

	/// <summary>
	/// Copied into agent.speed at Start; a value above 5 also turns the Animator's run flag on.
	/// </summary>
	public float moveSpeed = 1;
	//移動先を決める際の乱数の範囲
	public float randomRange = 5;
	//目標地点に到着とみなすまでの範囲
	public float goalDistance = 1f;
	//移動を停止するまでの距離
	public float stopMoveDistance = 1f;
	//移動先を新規に生成するか
	private bool hasGoal = false;

	//移動先の座表取得が成功したか
	private bool hasGetGoalPostion = false;

	public Animator anim;

	public float extraMoveSpeed;
	public bool useExtraMoveSpeed;
	
	public bool useStopMoveDistance;


	/// <summary>
	/// The holder's vChangeParams, kept after release so its overrides can be reset then and on
	/// destroy.
	/// </summary>
	private vChangeParams vcspd;

	void Start () {
		weapon = this.gameObject.transform.GetComponentInChildren<vMeleeWeapon> ();
		if (weapon == null) {
			Destroy (this);
		}
		// Kinematic with gravity off, so the NavMeshAgent, not physics, moves the object.
		rig = this.gameObject.GetComponent<Rigidbody> ();
		rig.isKinematic = true;
		rig.useGravity = false;
		agent = this.GetComponent<NavMeshAgent> ();
		if (agent == null) {
			agent = this.gameObject.AddComponent<NavMeshAgent>();
		}
		agent.speed = moveSpeed;

		var takeInfo = this.ObserveEveryValueChanged(x => this.gameObject.transform.root).Publish();
		takeInfo.Connect();
		takeInfo.Where(x => x.tag == "Player").Subscribe(x => {
			currentState = STATE.CATCH;
			agent.enabled = false;
			vcspd = x.GetComponent<vChangeParams>();
			if(vcspd != null) {
				if(useExtraMoveSpeed) vcspd.ChangeSpeed(extraMoveSpeed);
				if(useStopMoveDistance) vcspd.ChangeStopMoveDistance(stopMoveDistance);
			}
		}).AddTo(this.gameObject);
		
		// Do enables the agent at once, and DelayFrame(1) lets a frame pass before UpdateGoal
		// resumes it and sets a destination. The anim filter is evaluated at emission time, so the
		// assignment later in Start counts.
		takeInfo.Where(x => anim != null).Where(x => x.tag != "Player").Do(x => agent.enabled = true).DelayFrame(1).Subscribe(x => {
			anim.ResetTrigger("stopTrigger");
			anim.SetTrigger("moveTrigger");

			currentState = STATE.MOVE;
			UpdateGoal();
			rig.isKinematic = true;
			rig.useGravity = false;
			
			if(vcspd != null) {
				if(useExtraMoveSpeed) vcspd.ResetSpeed();
				if(useStopMoveDistance) vcspd.ResetStopMoveDistance();
			}
		}).AddTo(this.gameObject);

		this.ObserveEveryValueChanged (x => currentState).Subscribe (x => {
		}).AddTo (this.gameObject);

		// Marks arrival: while hasGoal is false, coming within goalDistance of the goal (say 0.8
		// with the default 1) sets hasGoal and clears hasGetGoalPostion.
		this.UpdateAsObservable ()
			.TakeUntilDestroy (this)
			.Where (x => !hasGoal)
			.Select (x => Vector3.Distance (this.gameObject.transform.position, goalPostion))
			.Where (x => x <= goalDistance)
			.Subscribe (x => {
			hasGetGoalPostion = false;
			hasGoal = true;
		});
		
		// On a later frame in MOVE, that arrival state triggers UpdateGoal, provided the current
		// path is not invalid.
		this.UpdateAsObservable ()
			.Where (x => agent.pathStatus != NavMeshPathStatus.PathInvalid)
			.Where (x => currentState == STATE.MOVE)
			.Where (x => hasGoal == true)
			.Where(x => hasGetGoalPostion == false)
			.Subscribe (x => {
			UpdateGoal ();
		}).AddTo (this.gameObject);


		//移動先が取得できない場合移動をやり直す
		this.UpdateAsObservable ()
			.Where (x => currentState == STATE.MOVE)
			.Where (x => agent.hasPath == false && !agent.pathPending)
			.Subscribe (x => {
			// Runs every frame in MOVE while the agent has no path and none is pending, so a point
			// with no reachable path is replaced quickly.
			UpdateGoal ();
		}).AddTo (this.gameObject);

		// The speed and stop distance changes are undone on destroy.
		this.OnDestroyAsObservable().Subscribe(x => {
			if(vcspd != null && useExtraMoveSpeed) vcspd.ResetSpeed();
			if(vcspd != null && useStopMoveDistance) vcspd.ResetStopMoveDistance();
		}).AddTo(this.gameObject);

		// Assigned after the subscriptions above, which read anim only when they fire.
		anim = this.gameObject.GetComponent<Animator>();
		if(anim != null) {
			// The threshold is strict: moveSpeed 6 sets run, while 5 does not.
			if(moveSpeed > 5f) {
				anim.SetBool("run", true);
			}else{
				anim.SetBool("run", false);
			}
		}

	}

	public void UpdateGoal() {
		goalPostion = GetMovePoint ();
		agent.Resume();
		hasGetGoalPostion = agent.SetDestination (goalPostion);
		// Without a path (and none being computed), hasGoal stays true so the retry handlers in
		// Update pick a new point.
		if (!agent.hasPath && !agent.pathPending) {
			hasGoal = true;
			hasGetGoalPostion = false;
			currentState = STATE.MOVE;
		} else {
			// With a path ready or pending, clearing hasGoal re-arms the arrival check for this
			// goal.
			hasGoal = false;
			hasGetGoalPostion = true;
			currentState = STATE.MOVE;
		}
	}

	/// <summary>
	/// Leaving MOVE silences the goal handlers, and disabling the agent stops its motion.
	/// </summary>
	public void ChangeIdleState() {
		currentState = STATE.IDLE;
		agent.enabled = false;
	}


	public Vector3 GetMovePoint ()
	{
		var v3 = this.transform.position + Random.insideUnitSphere * randomRange;
		// The sphere offset is scaled by randomRange and y is replaced by the current height, so
		// with randomRange 5 the goal lies within 5 units horizontally.
		return new Vector3 (v3.x, this.transform.position.y, v3.z);
	}

}
