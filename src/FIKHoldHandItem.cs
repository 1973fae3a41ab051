/*
 * Binds a held item to the full-body IK of the character it sits under. Whenever the parent
 * changes while setPostion is true, SetIK points each assigned hand, foot and body effector at
 * this item's target transforms and copies the spine settings. A second branch of the same parent
 * stream sets setPostion back to true on unparenting, so the next pickup applies IK again.
 */
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;

public class FIKHoldHandItem : MonoBehaviour
{
	public Transform leftHandPostion;
	public Transform rightHandPostion;

	public Transform leftFootPostion;
	public Transform rightFootPostion;

	public Transform bodyPostion;

	public Transform setTransform;

	public enum SetPostion{
		LEFT_SHOULDER,
		RIGHT_SHOULDER,
		LEFT_TOE,
		RIGHT_TOE,
		ROOT,
		HEAD,
		NONE,
	}

	public float rotationWeight;
	public float bodyChainSpineSiffness = 0.5f;
	public float bodyChainSpinePullBodyVertical = 0.5f;
	public float bodyChainSpinePullBodyHorizontal;
	public bool setPostion = true;
	public SetPostion setpos = SetPostion.RIGHT_SHOULDER;
	public bool attackRemoveFIK;



	// Use this for initialization
	void Awake () {
		// Published so both subscriptions share one per-frame parent check; the starting parent is
		// also emitted, so SetIK runs on Awake when setPostion is true.
		var parentChange = this.ObserveEveryValueChanged(x => transform.parent).Publish();
		parentChange.Connect();

		// Subscribed first, so on unparenting it sets setPostion true before the next branch runs;
		// that branch then calls SetIK, which finds an IK only if one sits on this object.
		parentChange
			.Where(x => setPostion == false)
				.Where(x => x == null)
				.Subscribe(x =>
						{
							setPostion = true;
						}).AddTo(this.gameObject);

		parentChange
			.Where(x => setPostion == true)
				.Subscribe(x => {
					SetIK();
				}).AddTo(this.gameObject);
	}

	public void SetIK()
	{
		// Searches this object and its ancestors; if none is found, nothing changes.
		var fbik = this.gameObject.GetComponentInParent< RootMotion.FinalIK.FullBodyBipedIK>();
		if (fbik != null)
		{
			// Unassigned targets are skipped and that effector keeps its previous settings.
			if(leftHandPostion){
				fbik.solver.leftHandEffector.target = leftHandPostion;
				// Position weight 1 makes the effector reach its target fully, while rotation
				// follows rotationWeight, where 0 leaves rotation to the animation.
				fbik.solver.leftHandEffector.positionWeight = 1.0f;
				fbik.solver.leftHandEffector.rotationWeight = rotationWeight;
			}

			if(rightHandPostion){
				fbik.solver.rightHandEffector.target = rightHandPostion;
				fbik.solver.rightHandEffector.positionWeight = 1.0f;
				fbik.solver.rightHandEffector.rotationWeight = rotationWeight;
			}

			if(leftFootPostion){
				fbik.solver.leftFootEffector.target = leftFootPostion;
				fbik.solver.leftFootEffector.positionWeight = 1.0f;
				fbik.solver.leftFootEffector.rotationWeight = rotationWeight;
			}

			if(rightFootPostion){
				fbik.solver.rightFootEffector.target = rightFootPostion;
				fbik.solver.rightFootEffector.positionWeight = 1.0f;
				fbik.solver.rightFootEffector.rotationWeight = rotationWeight;
			}

			if(bodyPostion){
				fbik.solver.bodyEffector.target = bodyPostion;
				fbik.solver.bodyEffector.positionWeight = 1.0f;
				fbik.solver.bodyEffector.rotationWeight = rotationWeight;
			}

			// Snaps the item to setTransform's local pose under its new parent.
			if (setTransform != null)
			{
				this.transform.localPosition = setTransform.localPosition;
				this.transform.localRotation = setTransform.localRotation;
			}

			// Spine settings are applied on every call, even when no effector target is assigned.
			fbik.solver.spineStiffness = bodyChainSpineSiffness;
			fbik.solver.pullBodyVertical = bodyChainSpinePullBodyVertical;
			fbik.solver.pullBodyHorizontal = bodyChainSpinePullBodyHorizontal;
		}
	}
}
