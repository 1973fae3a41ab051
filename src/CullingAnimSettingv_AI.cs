/*
 * Adds this transform to the game scene's objectCullingVAI targets at start, or removes this
 * component when no GameScene instance exists.
 */
using UnityEngine;

public class CullingAnimSettingv_AI : MonoBehaviour {

	public SkinnedMeshRenderer skin;

	// Use this for initialization
	void Start () {
		if(SingletonMonoBehaviour<GameScene>.Instance != null){
			SingletonMonoBehaviour<GameScene>.Instance.objectCullingVAI.targets.Add(this.transform);
		}else{
			Destroy(this);
		}
	}
}
