/*
 * Projectile behaviour built on ThrowItem. Setup stores the weapon, settings and melee manager,
 * makes a ragdoll-enabling Damage from the weapon's damage, and schedules Delete after 1.5
 * seconds. A collision with a tag in the manager's hitDamageTags sends TakeDamage, shows the
 * effect and plays the sound. An explosive bullet also spawns an area-damage object then. An
 * explosive bullet hitting only a listed hitTagName spawns just the area object.
 */
using Invector;
using UnityEngine;
using UniRx;
using DarkTonic.MasterAudio;

/// <summary>
/// 射出アイテムスクリプト
/// ThrowItemと見比べると幾らか付け足してるだけです
/// IL調整クラスとして調整したほうがコードとして美しかったかな...
/// </summary>
public class BulletItem : ThrowItem {
	public BulletItemSetting setting;
	public GameObject hitEffect;
	public string hitSoundName;
	public bool isExplosive;
	public string[] hitTagName;
	public float exploadDamageRange;

	void Start () {
	}

	/// <summary>
	/// 強制するつもりはないです
	/// これである前提であるている情報ではないので後付けです
	/// </summary>
	public void Setup (vMeleeWeapon weapon , BulletItemSetting bis , vMeleeManager manager) {
		if (this.gameObject.GetComponent<Rigidbody> () == null) {
			this.gameObject.AddComponent<Rigidbody> ();
		}
		this.weaponData = weapon;
		this.setting = bis;
		this.vmm = manager;
		// weaponData must be assigned above before this line, since the damage is built from it.
		this.dmg = new Damage (weaponData.damage);
		dmg.activeRagdoll = true;
		// The timer fires once; AddTo disposes it if the bullet is destroyed before then.
		Observable.Timer(System.TimeSpan.FromSeconds(1.5d)) //一定時間後にアイテムを消す
			.First()
			.Subscribe(x => {
				Delete();
			})
			.AddTo(this.gameObject);
	}

	/// <summary>
	/// 当たり判定
	/// </summary>
	/// <param name="col">Col.</param>
	void OnCollisionEnter(Collision col) {
		bool IsDamage = false;
		for (int i = 0; i < vmm.hitProperties.hitDamageTags.Count; i++) {
			if (vmm.hitProperties.hitDamageTags[i] == col.gameObject.tag) {
				IsDamage = true;
				break;
			}
		}
		//ダメージが入らないオブジェクトと衝突したら
		if (!IsDamage && isExplosive) {
			string hits = col.gameObject.tag;
			for (int i = 0; i < hitTagName.Length; i++) {
				if (hits == hitTagName[i]) {
					IsDamage = true;
				}
			}
			if (IsDamage) {
				CreateTakeDamageObject();
				Delete ();
			}
			return;
		} else if (IsDamage && weaponData) {
			//衝突エフェクトを出す
			if (hitEffect != null) {
				GameObject got = Instantiate (hitEffect);
				got.transform.position = col.gameObject.transform.position;
			}
			//衝突音を再生
			MasterAudio.PlaySound (hitSoundName);
			//ダメージ送信
			col.gameObject.transform.SendMessage("TakeDamage",dmg,SendMessageOptions.DontRequireReceiver);
			// Only an explosive bullet also blasts; the hit above already showed the effect.
			if (isExplosive) CreateTakeDamageObject();
			Delete ();
			return;
		}
	}

	/// <summary>
	/// 自爆系アイテムの範囲攻撃生成処理
	/// </summary>
	void CreateTakeDamageObject () {
		// The area object exists only when hitEffect is set. It is a trigger sphere of radius
		// exploadDamageRange on a kinematic, gravity-free body, with a self-deleting
		// TakeDamageObject carrying this bullet's damage, on the bullet's layer. The sound plays
		// either way.
		if (this.hitEffect != null) {
			GameObject hit = Instantiate (hitEffect);
			hit.transform.position = this.transform.position;
			SphereCollider sc = hit.AddComponent<SphereCollider> ();
			sc.radius = exploadDamageRange;
			sc.isTrigger = true;
			Rigidbody rb = hit.AddComponent<Rigidbody> ();
			rb.isKinematic = true;
			rb.useGravity = false;
			TakeDamageObject tdo = hit.AddComponent<TakeDamageObject> ();
			tdo.vmm = vmm;
			tdo.dmg = dmg;
			tdo.weaponData = weaponData;
			tdo.autoDelete = true;
			hit.gameObject.layer = this.gameObject.layer;
		}
		MasterAudio.PlaySound (hitSoundName);
	}

	/// <summary>
	/// 削除処理のはず
	/// </summary>
	public override void Delete () {
		Destroy (this.gameObject);
	}
}
