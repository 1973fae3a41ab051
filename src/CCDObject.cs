/*
 * Retargets a CCDIK solver to a bone of whoever holds this object. When the object's parent is on
 * the Player layer, that parent's Animator bone targetBone becomes the target; when it has no
 * parent, the target is cleared.
 */
using RootMotion.FinalIK;
using UnityEngine;
using UniRx;

public class CCDObject : MonoBehaviour {
	public CCDIK ccd;
	public HumanBodyBones targetBone = HumanBodyBones.Spine;
	void Start () {
		if (ccd == null) {
			Debug.Log ("CCDIKが設定されていません");
			Destroy (this);
			return;
		}
		var pub = this.ObserveEveryValueChanged (x => x.transform.parent).Publish();
		pub.Where (x => x != null)
			.Where (x => LayerMask.LayerToName (x.gameObject.layer) == "Player")
			.Subscribe (x => {
				Animator anim = x.GetComponentInParent<Animator>();
				// A parent on any other layer leaves the target unchanged.
				ccd.solver.target = anim.GetBoneTransform(targetBone);
			}).AddTo (this.gameObject);
		pub.Where (x => x == null)
			.Subscribe (x => {
				ccd.solver.target = null;
			}).AddTo (this.gameObject);
		// Connected once both branches watch, so the first parent is not missed.
		pub.Connect();
	}
}
