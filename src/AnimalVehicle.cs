/*
 * Drives a rideable animal's Animator. A shared Update stream feeds two handlers. While the animal
 * is ridden, the input axes choose the move or stop trigger. Every frame, the attack state sets
 * the isAttack bool. When no one rides, a WeaponMoveItem's state and speed drive the movement
 * instead. Riding is detected by watching rootBody's parent: a parent tagged Player sets isRide
 * and caches that player's controller, and any other parent or none clears both.
 */
using UnityEngine;
using Invector.CharacterController;
using UniRx;
using UniRx.Triggers;
using UnityStandardAssets.CrossPlatformInput;
public class AnimalVehicle : MonoBehaviour {
	//ペアレントを指定しているので座標が変わる
	//座標監視に使用する
	public Transform rootBody; 
	//乗っているか？
	public bool isRide;
	public Animator anim;
	//武器管理
	public vMeleeWeapon weapon;
	//WeaponMoveItem制御用
	public WeaponMoveItem wmi;
	//乗っかり相手
	vThirdPersonController vc;
	vMeleeManager vmm;

	void Start () {
		if (weapon == null) {
			weapon = this.gameObject.GetComponentInChildren<vMeleeWeapon> ();
		}
		int baseLayer = anim.GetLayerIndex("Base Layer");
		// This is only a starting value; the attack handler re-reads the state every frame.
		AnimatorStateInfo baseLayerInfo = anim.GetCurrentAnimatorStateInfo(baseLayer);  

		// Publish shares one Update subscription between the handlers below. It is connected at
		// once, so each handler receives frames from the moment it subscribes.
		var stream = this.UpdateAsObservable ().Publish ();
		stream.Connect ();
		//プレイヤー操作監視
		stream.Where (x => {
			return isRide == true;
		})
		.Select (x => {
			//ターゲットが取れませんので自前操作処理を使います
			return new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"),CrossPlatformInputManager.GetAxis ("Vertical"));}
		)
		.Subscribe (x => {
			x.Normalize ();
			// After Normalize the magnitude is 0 or about 1, so rounding gives 0 or 1. Any input
			// at all counts as full speed.
			anim.SetInteger ("speed", Mathf.RoundToInt(x.magnitude));
			//移動量が０じゃなかったら移動処理
			if(x.magnitude > 0){
				// vc is the rider cached by the parent watcher; Move copies its sprint state into
				// the run bool.
				Move(vc);
			} else {
				MoveStop();
			}
		}).AddTo (this.gameObject);

		//Triggerアニメと攻撃アニメをブールで処理する
		stream.Subscribe (x => {
			baseLayerInfo = anim.GetCurrentAnimatorStateInfo(baseLayer);
			if(baseLayerInfo.IsName("attack")){
				// isAttack turns true only once the attack state is past 1% of its length. Before
				// that it keeps its previous value, and it turns false on leaving the state.
				if(baseLayerInfo.normalizedTime > 0.01f){
					anim.SetBool("isAttack" , true);
				}
			} else {
				anim.SetBool("isAttack" , false);
			}

		}).AddTo (this.gameObject);
		//WeaponMoveItem処理
		if (wmi != null) {
			this.ObserveEveryValueChanged (x => wmi.currentState) //WeaponMoveItemのStateを監視
				.Where (x => !isRide) //プレイヤーが乗ってない場合しか監視しない
				.Subscribe (x => {
				//現在のステータスがなし
				if (x == WeaponMoveItem.STATE.IDLE) {
					// With no rider, Move leaves run unchanged. Speed then comes from
					// wmi.moveSpeed cast to int, so 2.7 becomes 2.
					Move (null);
				} else if (x == WeaponMoveItem.STATE.MOVE) {
					//移動中
					Move (null);
				}
					//移動スピードを監視しているクラスから取得して薙的アニメ移動量に保存
					anim.SetInteger ("speed", (int)wmi.moveSpeed);
		
				}).AddTo (this.gameObject);
		}
		this.ObserveEveryValueChanged (x => rootBody.parent) //乗られているか常に監視
			.Subscribe (x => {
				if (x != null) {
				//タグで判定
					if (x.tag == "Player") {
						isRide = true; //プレイヤーに騎乗している
						vc = x.GetComponent<vThirdPersonController>();
						vmm = vc.meleeManager;
					} else { //ペアレント先が不明なのでリセット
						vc = null;
						vmm = null;
						isRide = false;
					}
				} else { //ペアレント消失
					vc = null;
					vmm = null;
					isRide = false;
				}
			})
			.AddTo (this.gameObject); //オブジェクト消失時に監視消失
	}

	/// <summary>
	/// 移動実行
	/// </summary>
	/// <param name="tpc">Tpc.</param>
	public void Move (vThirdPersonController tpc = null) {
		// Clearing a pending stopTrigger first leaves only moveTrigger set; MoveStop does the
		// reverse.
		anim.ResetTrigger ("stopTrigger");
		if (tpc != null) {
			//動物に乗った人がダッシュ中か確認
			anim.SetBool ("run", tpc.isSprint);
		}
		//移動開始
		anim.SetTrigger ("moveTrigger");
	}

	/// <summary>
	/// 停止実行
	/// </summary>
	public void MoveStop () {
		anim.SetBool ("run", false);
		anim.ResetTrigger ("moveTrigger");
		anim.SetTrigger ("stopTrigger");
	}

	/// <summary>
	/// 攻撃アニメを強制再生
	/// 攻撃は「isAttack」ブール値で管理してるんだけど乗ってるキャラの方が、
	/// 攻撃を判定する「meleeManager」を持ってないと攻撃を管理する「isAttack」ブール値が動かないので簡易的に作りました
	/// </summary>
	public void CustomMeleeAttack () {
		anim.SetTrigger ("MeleeAttack");
	}
}
