/*
 * Show spawns the target prefab at the parent's position plus offset, using the parent's rotation.
 * It then finds the child named childName and gives its MagicEffectDamage this object's vmm and a
 * new Damage built from the given one.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Invector.CharacterController;

public class MagicEffect : MonoBehaviour {

	public GameObject target;
	public string childName;

	public Vector3 offset = Vector3.zero;

	public vMeleeManager vmm;

	// Use this for initialization
	void Start () {
		
	}

	public void Show(vCollectableMelee collectable, GameObject vmParrent, Damage dmg){
		GameObject go = Instantiate(target);
		go.transform.position = vmParrent.gameObject.transform.position + offset;
		go.transform.rotation = vmParrent.transform.rotation;

		// If childName does not match a child of the spawned prefab, t is null and the next line
		// throws.
		Transform t = go.transform.FindChild(childName);
		MagicEffectDamage med = t.GetComponent<MagicEffectDamage>();

		if( med != null ) {
			med.vmm = vmm;
			med.dmg = new Damage(dmg);
		}
	}
}
