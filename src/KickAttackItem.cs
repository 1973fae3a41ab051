/*
 * Turns a resting object into a thrown weapon when it is hit. TakeDamage lowers life, attaches a
 * ThrowItem linked to the attacker's vMeleeManager, and launches the now non-kinematic body along
 * the attacker's forward axis. An update stream makes the body kinematic again once it sleeps and
 * the ThrowItem has removed itself. A later hit reported by the ThrowItem, with life at zero or
 * below, adds an ExploadItem if an ExploderObject is present.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using UnityEngine.Events;
using Exploder;
using DarkTonic.MasterAudio;

public class KickAttackItem : MonoBehaviour 
{
	public Rigidbody rig;
	public vMeleeWeapon vmw;

	public string attackName = "KickAttackItem";

	public int life = 50;

	public bool isMove ;
	public float moveSpeed = 10.0f;

	public string hitSoundName = string.Empty;

	public  ThrowItem ti;



	void Start ()
	{
		rig = gameObject.GetComponent<Rigidbody> ();
		rig.isKinematic=true;
		// vMeleeWeaponを取得
		vmw = gameObject.GetComponentInChildren<vMeleeWeapon> ();

		// A destroyed ThrowItem compares equal to null under Unity's equality, so the reset waits
		// for it to remove itself.
		this.UpdateAsObservable()
			.Where(x => isMove == true)
		  	.Where(x => rig.IsSleeping() == true)
			.Where (x => ti == null)
			.Subscribe (x => {
			rig.isKinematic = true;
			isMove = false;
		}).AddTo(this.gameObject);

	}

	public void TakeDamage (Damage damage)
	{
		// Hits while already flying are ignored, so life drops at most once per launch.
		if(!isMove){
			life -= damage.value;
			MasterAudio.PlaySound(hitSoundName);
			try{
				ti = this.gameObject.AddComponent<ThrowItem>();
				ti.vmm = damage.attackObject
					.GetComponentInChildren<vMeleeManager>();

				rig.isKinematic = false;
				rig.useGravity=true;
				rig.AddForce (damage.attackObject.transform.forward * moveSpeed, ForceMode.Impulse);

				isMove = true;

				vmw.SetActiveWeapon(false);



				// First ends the subscription after one qualifying hit, so at most one ExploadItem
				// is added per launch.
				ti.onHitStream
					.Where(x=>life<=0)
					.First ().
					Subscribe(x=>{
					Exploder.ExploderObject effect = this.gameObject.GetComponent<Exploder.ExploderObject>();
					if ( effect != null )
					{
						ExploadItem exploadItem = this.gameObject.AddComponent<ExploadItem>();
						exploadItem.Expload();
					}

				}).AddTo(this.gameObject);
			}
			catch(Exception e){

			}
		}

	}


}
