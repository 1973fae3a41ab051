/*
 * Passes a ragdolled character's last hit on to what it collides with. The hit passes when the hip
 * rig moves at 3 or more units per second, the other object has another root, and its layer
 * differs from the original attacker's. The hit sent through TakeDamage carries zero damage and
 * half the stored ragdoll force.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class DamageTransmission : MonoBehaviour 
{
	public SimpleAI ai;

	void Start()
	{
		this.OnCollisionEnterAsObservable()
			.Where(x => x.gameObject != null)
				.Where(x => ai.puppetHipRig != null)
				.Where(x => ai.ragdolled == ( true ))
				.Where(x => ai.puppetHipRig.velocity.magnitude >= 3f)
				.Where(x => ai.lastDamage.attackObject != null && ai.lastDamage.attackObject.layer != x.gameObject.layer)
				.Where(x => x.gameObject.transform.root != null && x.gameObject.transform.root != this.gameObject.transform.root)
				.Subscribe(x =>
					{
						// Halves each component and flips z, e.g. (4, 2, 6) becomes (2, 1, -3).
						var ragdollForce = new Vector3(ai.lastDamage.ragdollForce.x / 2, ai.lastDamage.ragdollForce.y / 2, ( ai.lastDamage.ragdollForce.z * -1 ) / 2);
						var damage = new Damage(0, false, true, ai.lastDamage.attackObject.transform, 0, transform.localPosition, string.Empty);
						damage.activeRagdoll = true;
						damage.ragdollForce = ragdollForce;

						// Characters receive the message on their root, anything else on the
						// collided object; DontRequireReceiver keeps objects without TakeDamage
						// silent.
						if (x.gameObject.transform.root != null && x.gameObject.transform.root.GetComponent<Invector.vCharacter>() != null)
						{
							x.gameObject.transform.root.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
						}
						else{
							x.gameObject.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
						}

					}

				).AddTo(this.gameObject);
	}
}
