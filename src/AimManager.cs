/*
 * Each LateUpdate, points the AimIK at the camera's lock-on target when there is one and either
 * hand holds a melee weapon; otherwise AimIK is turned off.
 */
using UnityEngine;
using RootMotion.FinalIK;
using Invector.CharacterController;
using UniRx;
using UniRx.Triggers;

/// <summary>
/// エイミング管理クラス
/// </summary>
public class AimManager : MonoBehaviour {
	/// <summary>
	/// FinalIKのAimIK
	/// </summary>
	public AimIK aimIK;
	/// <summary>
	/// エイミング参照
	/// </summary>
	public Transform pin;
	/// <summary>
	/// プレイヤーコントロール
	/// </summary>
	public vThirdPersonController vtp;
	/// <summary>
	/// エイミング調整値
	/// </summary>
	public float aimAdjustment;

	void Start () {
		if (vtp == null) {
			vtp = this.GetComponent<vThirdPersonController> ();
		}
		//常駐監視
		this.LateUpdateAsObservable ()
		.Select(x => vtp.tpCamera.lockTarget) //ロックオンターゲットが変更されたら
		.Subscribe (x => {
			if (x != null && (vtp.meleeManager.currentMeleeWeaponRA != null || vtp.meleeManager.currentMeleeWeaponLA != null)) {
				aimIK.enabled = true;
				//エイミング参照がいないのでロックオンターゲットを参照する
				aimIK.solver.transform.LookAt (pin.position);
				Vector3 aiming = x.position;
				//座標調整
				aiming = new Vector3 (aiming.x , aiming.y - aimAdjustment , aiming.z);
				aimIK.solver.IKPosition = aiming;
			} else {
				aimIK.enabled = false;
			}
		}).AddTo (this.gameObject);
	}
}
