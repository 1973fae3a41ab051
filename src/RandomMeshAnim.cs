/*
 * On Awake, picks one random animation and applies the rotation at the same index, so rotateList
 * needs at least as many entries as animations.
 */
using UnityEngine;

public class RandomMeshAnim : MonoBehaviour 
{
	public FSG.MeshAnimator.MeshAnimator meshAnim;

	public Vector3[] rotateList;

	void Awake()
	{
		if( meshAnim == null ){
			Destroy(this);
			return ;
		}
		int i = Random.Range( 0, meshAnim.animations.Length );
		meshAnim.defaultAnimation = meshAnim.animations[i];
		transform.localEulerAngles = rotateList[i];
	}
}
