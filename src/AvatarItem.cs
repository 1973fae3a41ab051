/*
 * Attaches an accessory to a humanoid bone of the given Animator, copies the template transform's
 * local pose, then registers it with the AvatarManager singleton.
 */
using UnityEngine;
using Google2u;

public class AvatarItem : MonoBehaviour
{
	public AccessoriesListRow data;
	public HumanBodyBones parrentBone;
	public Transform setTransform;
	
	void Start ()
	{
	}

	public void SetItem (Animator targetAnim, bool isLoad, bool isRightItem = false)
	{
		// The parent must be set first, because the local values set next are relative to the
		// bone.
		transform.SetParent (targetAnim.GetBoneTransform (parrentBone));
		
		transform.localPosition = setTransform.localPosition;
		transform.localRotation = setTransform.localRotation;
		transform.localScale = setTransform.localScale;

		SingletonMonoBehaviour<AvatarManager>.Instance.SetItemData (parrentBone, gameObject, data, isLoad, isRightItem);
	}
}
