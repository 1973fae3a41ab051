/*
 * SetEffect attaches an instance of effectPrefab to this object, and that instance is destroyed
 * once this object loses its parent while the effect is active.
 */
using UnityEngine;
using UniRx;

public class EffectableItem : MonoBehaviour
{
	public GameObject effectPrefab;
	PSMeshRendererUpdater effect;
	GameObject effectObj;

	// Use this for initialization
	void Awake () {
		// effectObj is checked before effect.IsActive, so effect is not read before SetEffect has
		// run.
		this.ObserveEveryValueChanged(x => transform.parent)
			.Where(x => effectObj != null)
				.Where(x => effect.IsActive == true)
				.Where(x => x == null)
				.Subscribe(x => {
					Destroy(effectObj);
				}).AddTo(this.gameObject);
	}

	public void SetEffect(GameObject target){
		effectObj = Instantiate(effectPrefab);
		effectObj.transform.parent = this.gameObject.transform;
		effectObj.transform.localPosition = Vector3.zero;
		effect = effectObj.GetComponent<PSMeshRendererUpdater>();
		effect.IsActive = true;
		effect.UpdateMeshEffect(target);
	}

}
