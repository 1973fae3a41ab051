/*
 * Turns an item holding a melee weapon into a delayed explosive. TakeDamage only raises a flag,
 * and a per-frame observer set up in Start reacts to it. After delaySec the observer spawns
 * hitEffect as a trigger sphere that carries a TakeDamageObject reusing the weapon's damage, plays
 * soundName and removes destroyTarget.
 */
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;
using Invector;
using Behavior = BehaviorDesigner.Runtime.Behavior;
using DarkTonic.MasterAudio;
using UniRx;

public class CausingExplosionItem : MonoBehaviour
{
	public GameObject hitEffect;
	public float exploadDamageRange;
	public string[] causingExplosionItemHitTags;
	public float delaySec;
	public GameObject destroyTarget;

	vMeleeWeapon weaponData;
	vCollectableMelee vcm;

	/// <summary>
	/// Built from the weapon's damage in Start and handed to the explosion's TakeDamageObject.
	/// </summary>
	Damage dmg;

	/// <summary>
	/// Set once by TakeDamage and never cleared, so the explosion can start only once.
	/// </summary>
	bool isCausingExplosion;

	public string soundName;
	// Use this for initialization
	void Start()
	{

		weaponData = this.transform.GetComponentInChildren<vMeleeWeapon>();
		vcm = this.transform.GetComponentInChildren<vCollectableMelee>();
		if(weaponData == null){
			Destroy(this);
		}else{
			dmg = new Damage(weaponData.damage);
		}

		// Polls the flag each frame; Where drops the initial false, Delay waits delaySec, and
		// Take(1) ends the stream after one explosion.
		this.ObserveEveryValueChanged(x => {
			return isCausingExplosion;
		})
			.Where (x => x == true)
				.Delay(System.TimeSpan.FromSeconds(delaySec)).Take(1)
				.Subscribe(x => {
					Debug.Log("誘爆しました:" + this.gameObject.name);
					var cObj = GameObject.Instantiate(hitEffect);
					cObj.transform.position = this.transform.position;
					SphereCollider collider = cObj.AddComponent<SphereCollider>();
					collider.radius = exploadDamageRange;
					collider.isTrigger = true;

					// A kinematic Rigidbody without gravity lets the trigger sphere report
					// contacts while staying where it was placed.
					Rigidbody tRigidbody = cObj.AddComponent<Rigidbody>();
					tRigidbody.isKinematic = true;
					tRigidbody.useGravity = false;

					var takeDamageObject = cObj.AddComponent<TakeDamageObject>();
					takeDamageObject.isCausingExplosionItem = true;
					takeDamageObject.causingExplosionItemHitTags = causingExplosionItemHitTags;
					takeDamageObject.vmm = null;
					takeDamageObject.dmg = dmg;
					takeDamageObject.weaponData = weaponData;
					takeDamageObject.autoDelete = true;

					MasterAudio.PlaySound(soundName);

					if (destroyTarget != null)
					{
						GameObject.Destroy(destroyTarget);
					}

				}).AddTo(this.gameObject);
	}

	public void TakeDamage(Damage dmg){
		if ( isCausingExplosion )
		{
			return;
		}

		isCausingExplosion = true;
		vcm.handler = "DELETED";
	}
}
