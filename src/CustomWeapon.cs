/*
 * Keeps the animator's inAttack bool in step with the base layer's attack state every frame, and
 * lets callers fire the melee attack trigger only when they report no attack in progress.
 */
using Invector.CharacterController;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;

public class CustomWeapon :  MonoBehaviour
{
	public Animator anim;
	public vMeleeWeapon weapon;
	vThirdPersonController vc;
	vMeleeManager vmm;

	void Start()
	{
		if (weapon == null)
		{
			weapon = this.gameObject.GetComponentInChildren<vMeleeWeapon>();
		}

		int baseLayer = anim.GetLayerIndex("Base Layer");
		var baseLayerInfo = anim.GetCurrentAnimatorStateInfo(baseLayer);

		// Publish and Connect make the update stream hot; one subscriber uses it.
		var updateStream = this.UpdateAsObservable().Publish();
		updateStream.Connect();
		updateStream
			.Subscribe(x =>
					{
						baseLayerInfo = anim.GetCurrentAnimatorStateInfo(baseLayer);
						bool isAttackState = baseLayerInfo.IsName ("attack");
						if (isAttackState)
						{
							// inAttack turns on once the state passes 1% of its normalized time
							// and turns off as soon as the state is no longer named attack; before
							// that 1% it keeps its old value.
							if (baseLayerInfo.normalizedTime > 0.01f)
							{
								anim.SetBool("inAttack", true);

							}
						} else{
							anim.SetBool("inAttack", false);
						}

					}).AddTo(this.gameObject);
	}

	public void CustomMeleeAttack(bool inAttack)
	{
		// Skipping the trigger while attacking keeps extra presses from queuing on the Animator.
		if (inAttack == false)
		{
			anim.SetTrigger("MeleeAttack");
		}
	}
}
