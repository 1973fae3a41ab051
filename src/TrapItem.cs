/*
 * Turns this object into a trap that reacts once to a trigger contact from an object whose root
 * tag is in the manager's hitDamageTags. By traptype it sends TakeDamage, throws the target by
 * moving its root onto the trap and pinning an IK limb there, or spawns a blast object carrying a
 * TakeDamageObject. It then plays the effect and animation and sets isAttack, which blocks further
 * hits and, deleteTime seconds later, calls Delete. Setup must run before any contact, because
 * OnTriggerEnter reads vmm, weaponData and setting.
 */
using UnityEngine;
using UniRx.Triggers;
using UniRx;
using System;

public class TrapItem : MonoBehaviour {

	public vMeleeManager vmm = null;

	public vMeleeWeapon weaponData = null;
	
	public Damage dmg = null;

	private Rigidbody rig = null;

	private TrapItemSetting setting;

	private bool isAttack = false;

	Animator anim;

	void Start () {

	}

	/// <summary>
	/// Unity raises trigger events only when at least one of the two colliders has a Rigidbody, so
	/// one is added if absent.
	/// </summary>
	public void Setup(vMeleeWeapon weapon, TrapItemSetting tisetting, vMeleeManager manager){
		if(this.gameObject.GetComponent<Rigidbody>() == null){
			this.gameObject.AddComponent<Rigidbody>();
		}

		setting = tisetting;
		weaponData = weapon;
		vmm = manager;
		dmg = new Damage (weaponData.damage);
		dmg.activeRagdoll = setting.activeRagdoll;

		// The Where passes only when isAttack reads true, so the delay starts once the trap fires.
		// After deleteTime seconds Delete runs, and AddTo drops the subscription if the object
		// goes first.
		this.ObserveEveryValueChanged(x => isAttack).Where(x => x == true).Delay(TimeSpan.FromSeconds(setting.deleteTime)).Subscribe(x => {
			Delete();
		}).AddTo(this.gameObject);
	}

	private void OnTriggerEnter(Collider col){
		// Each trap hits at most once; isAttack is set at the end of a successful hit.
		if(isAttack) return;
		//攻撃対象か判定
		bool isTarget = false;
		for(int i = 0;i < vmm.hitProperties.hitDamageTags.Count; i++) {
			// Compares the root object's tag, so a child collider counts by the tag of its
			// top-level parent.
			if(vmm.hitProperties.hitDamageTags[i] == col.transform.root.tag) {
				Debug.Log(col.gameObject.tag);
				isTarget = true;
				break;
			}
		}
		
		// Unity's object-to-bool conversion makes this false when weaponData is null or destroyed.
		if(isTarget && weaponData) {
			if(setting.traptype == TrapItemSetting.TrapType.NOMAL) {
				col.gameObject.transform.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
			}else if(setting.traptype == TrapItemSetting.TrapType.THOROW) {
				Debug.Log ("投げる" + col.gameObject.name);
				//投げ攻撃用のデータをセットする
				dmg.isThrowAttack = true;
				// These flags are written onto the single dmg instance built in Setup, so they
				// stay set on it afterwards.
				dmg.throw_id = setting.throwID;

				col.transform.root.gameObject.transform.SendMessage("TriggerThrowTarget", dmg, SendMessageOptions.DontRequireReceiver);　//投げ攻撃実行要請

				// The target's root is snapped onto the trap after the throw request is sent.
				col.transform.root.gameObject.transform.position = this.gameObject.transform.position;

				// The IK component is looked up on the touched collider's own object, not on its
				// root.
				RootMotion.FinalIK.FullBodyBipedIK fullbody = col.gameObject.GetComponent<RootMotion.FinalIK.FullBodyBipedIK>();

				// The chosen effector gets this trap as its target at full position weight,
				// pulling that limb onto the trap; NONE leaves IK untouched.
				if(fullbody != null && setting.targetPostion != TrapItemSetting.SetPostion.NONE) {
					fullbody.enabled = true;
					if(setting.targetPostion == TrapItemSetting.SetPostion.LEFT_FOOT){
						fullbody.solver.leftFootEffector.target = this.gameObject.transform;
						fullbody.solver.leftFootEffector.positionWeight = 1.0f;
					}else if(setting.targetPostion == TrapItemSetting.SetPostion.RIGHT_FOOT){
						fullbody.solver.rightFootEffector.target = this.gameObject.transform;
						fullbody.solver.rightFootEffector.positionWeight = 1.0f;
					}else if(setting.targetPostion == TrapItemSetting.SetPostion.LEFT_HAND){
						fullbody.solver.leftHandEffector.target = this.gameObject.transform;
						fullbody.solver.leftHandEffector.positionWeight = 1.0f;
					}else if(setting.targetPostion == TrapItemSetting.SetPostion.RIGHT_HAND){
						fullbody.solver.rightHandEffector.target = this.gameObject.transform;
						fullbody.solver.rightHandEffector.positionWeight = 1.0f;
					}
				}
			}else if(setting.traptype == TrapItemSetting.TrapType.EXPLOAD) {
				// The trapEffect instance itself becomes the damage area: a trigger sphere of
				// radius exploadDamageRange plus a kinematic, gravity-free Rigidbody so it raises
				// trigger events without moving. TakeDamageObject receives the same manager,
				// damage and weapon.
				GameObject exploadRange = (GameObject)Instantiate(setting.trapEffect);
				exploadRange.transform.position = this.transform.position;
				SphereCollider exploadCollider = exploadRange.AddComponent<SphereCollider>();
				exploadCollider.radius = setting.exploadDamageRange;
				exploadCollider.isTrigger = true;
				var rigidbody = exploadRange.AddComponent<Rigidbody>();
				rigidbody.isKinematic = true;
				rigidbody.useGravity = false;
				var takeDamage = exploadRange.AddComponent<TakeDamageObject>();
				takeDamage.vmm = vmm;
				takeDamage.dmg = dmg;
				takeDamage.weaponData = weaponData;
				takeDamage.autoDelete = true;
				DarkTonic.MasterAudio.MasterAudio.PlaySound(setting.soundName);
			}

			//エフェクトを実行する
			// EXPLOAD traps already spawned trapEffect at the trap, as their blast.
			if(setting.trapEffect != null && setting.traptype != TrapItemSetting.TrapType.EXPLOAD) {
				// No position is set, so the effect appears wherever the prefab places it.
				Instantiate(setting.trapEffect);
			}
			//アニメーションを実行する
			if(setting.attackAnimName.Length > 0) {
				Debug.Log(anim);
				// The Animator is fetched at hit time, and attackAnimName is played on layer 0
				// from normalized time 0.
				anim = this.gameObject.GetComponent<Animator>();
				anim.Play(setting.attackAnimName, 0,0.0f);
			}
			// Setting isAttack both blocks later contacts and starts the delayed Delete armed in
			// Setup.
			isAttack = true;
		}
	}

	/// <summary>
	/// When autoDelete is off, the trap stays in the scene, but isAttack keeps it inert.
	/// </summary>
	private void Delete(){
		if(setting.autoDelete) {
			Destroy (this.gameObject);
		}
	}
	
}
