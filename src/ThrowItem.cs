/*
 * Makes its object a projectile for 1.5 seconds. Start builds a Damage from the child melee
 * weapon's damage, sets the hitBox child as sender, applies ThrowItemSetting overrides, and can
 * freeze X and Z rotation. Each collision whose tag is in vmm's hit damage tags sends TakeDamage
 * and pushes the damage onto onHitStream. After the timer, Delete unfreezes rotation and removes
 * the component, so vmm must be set before the first collision.
 */
using UnityEngine;
using Invector.CharacterController;
using UniRx;
using System;


public class ThrowItem : MonoBehaviour 
{
	public vMeleeManager vmm;
	public vMeleeWeapon weaponData;
	public Damage dmg;
	public bool freezRotation;

	protected Rigidbody rig;

	public Subject<Damage> onHitStream = new Subject<Damage> ();

	// Use this for initialization
	void Start () 
	{
		weaponData = this.gameObject.GetComponentInChildren<vMeleeWeapon>();
		dmg = new Damage(  weaponData.damage );
		dmg.activeRagdoll = false;
		// If no child is named hitBox, sender is null.
		dmg.sender = this.gameObject.transform.FindChild( "hitBox" );

		ThrowItemSetting tis = this.gameObject.GetComponentInChildren<ThrowItemSetting>();

		if ( tis != null ) {
			dmg.activeRagdoll = tis.activeRagdoll;
			dmg.attackName = tis.customAttackName;
		}

		if(freezRotation){
			rig = this.gameObject.GetComponentInChildren<Rigidbody>();
			rig.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		}

		Observable
			.Timer(TimeSpan.FromSeconds( 1.5f))
			.First()
			.Subscribe(x=>{
			Delete();
		})
			.AddTo(this.gameObject);
	}

	void OnCollisionEnter( Collision col)
	{
		try{
			// vMeleeManager.hit.TagをチェックしてDamageをTakeしてくれそうなtagだったらヒット処理を呼ぶ

			bool canHit = false;
			for( int i=0; i<vmm.hitProperties.hitDamageTags.Count; i++ )
			{
				if( vmm.hitProperties.hitDamageTags[i] == col.gameObject.tag )
				{
					canHit = true;
					break;
				}
			}
			if( canHit && weaponData )
			{
				col.gameObject.transform.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
				// SendMessage runs synchronously, so subscribers hear of the hit only after the
				// target has handled it.
				onHitStream.OnNext(dmg);
			}

		}catch(System.Exception e){
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// rig is set only when freezRotation was true, so the unfreeze is skipped otherwise.
	/// </summary>
	public virtual void Delete()
	{
		if( rig != null ){
			rig.constraints = RigidbodyConstraints.None;
		}
		Destroy( this );
	}

}
