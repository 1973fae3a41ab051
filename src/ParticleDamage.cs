/*
 * Sends TakeDamage with dmg to objects hit by this particle system whose tag is in the melee
 * manager's damage tags; with oneAttack set, only the first hit counts.
 */
using UnityEngine;

public class ParticleDamage : MonoBehaviour {

	public bool isDamage;
	public Damage dmg;
	public vMeleeManager vmm;
	public bool oneAttack;
	void Start () {

	}


	//pilesと接触判定。
	private void OnParticleCollision(GameObject target)
	{
		if (isDamage) return;
		vmm.hitProperties.hitDamageTags.ForEach (x => {
			Debug.Log("tag= "+ x);
			if (target.gameObject.tag == x) {
				if(dmg != null){
					target.gameObject.SendMessage ("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
					if (oneAttack) {
						isDamage = true;
					}
				}
			}
		});



	}

}
