using UnityEngine;
using UniRx;

/// <summary>
/// 投射機制御クラス
/// </summary>
public class BattingMachine : MonoBehaviour {
	/// <summary>
	/// 投射アイテムに渡す武器データ
	/// </summary>
	public vMeleeWeapon weapon;
	/// <summary>
	/// 投射アイテムに渡すダメージ管理
	/// </summary>
	public vMeleeManager vmm;
	/// <summary>
	/// 投射アイテムのスペックが入っています (やや曖昧な名称ですいません)
	/// </summary>
	public BulletItemSetting setting;
	/// <summary>
	/// 投射状態 放たれないように停止させられる
	/// </summary>
	public bool bulletStart;
	/// <summary>
	/// 投射アニメ
	/// </summary>
	public Animator anim;

	GameObject bulletModel;
	/// <summary>
	/// 一発ごとの時間 多すぎるのは高負荷になるので様子見ながら
	/// </summary>
	public float intervalTime = 5f;
	/// <summary>
	/// 射出制限
	/// </summary>
	public int limit = 10;

	void Start () {
		//intervalTimeごとに弾を用意して投射アニメを再生する
		Observable.Interval (System.TimeSpan.FromSeconds (intervalTime))
		.Where (x => vmm != null)
		.Where (x => bulletStart)
		.Subscribe (x => {
			// A new bullet is made every tick; one that was never shot is removed first.
			if (bulletModel != null) Destroy (bulletModel);
			bulletModel = Instantiate (setting.bulletModel);
			// The bullet is kept kinematic while parented so physics does not push it off the
			// start point.
			bulletModel.GetComponent<Rigidbody> ().isKinematic = true;
			bulletModel.transform.parent = setting.startPostion;
			bulletModel.transform.localPosition = Vector3.zero;
			anim.SetTrigger ("InAttack");
		}).AddTo (gameObject);
	}

	/// <summary>
	/// 射出
	/// </summary>
	public void Shot () {
		// Shot fires only a bullet that has been prepared. It is expected to run after InAttack,
		// for example from an animation event.
		if (setting.setBullet && bulletModel != null) {
			BulletItem bi = bulletModel.AddComponent<BulletItem> ();
			if (setting.hitEffect != null) {
				bi.hitEffect = setting.hitEffect;
			}
			bi.isExplosive = setting.isExplosive;
			bi.hitTagName = setting.hitTagName;
			bi.hitSoundName = setting.hitSoundName;
			bi.exploadDamageRange = setting.exploadDamageRange;
			bi.Setup (weapon, setting, vmm);
			// Physics is switched back on and the bullet unparented before the impulse, so the
			// force moves it freely in world space.
			bulletModel.GetComponent<Rigidbody> ().isKinematic = false;
			bulletModel.transform.parent = null;
			// The force is in the machine's local axes. With up 2, forward 10 and right 0, it is 2
			// up plus 10 forward, applied once as an impulse.
			Vector3 force = transform.up * setting.upPower + transform.forward * setting.fowerdPower + transform.right * setting.horizonPower;
			bulletModel.GetComponent<Rigidbody> ().AddForce (force, ForceMode.Impulse);
			bulletModel = null;
		}
	}
}
