using UnityEngine;
using Invector.CharacterController;
using Invector;

public class CustomActionCall : StateMachineBehaviour
{

	/// <summary>
	/// Limits the call to once per pass through the state; reset on enter and exit.
	/// </summary>
	bool onSendCall = false;
	public float startActionTime;
	public bool useCustomActionCall = false;

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		onSendCall = false;
	}
	
	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (useCustomActionCall && !onSendCall) {
			// Fires once normalizedTime reaches startActionTime, e.g. 0.5 is halfway through the
			// first play and 1.5 is halfway through the second loop.
			if (stateInfo.normalizedTime >= startActionTime) {
				vThirdPersonController tpController = animator.gameObject.GetComponentInChildren<vThirdPersonController> ();
				if (tpController != null) {
					tpController.CustomActionCall ();
				}
				onSendCall = true;
			}
		}
	}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		onSendCall = false;
	}
}
