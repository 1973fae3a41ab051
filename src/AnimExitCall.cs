using UnityEngine;

public class AnimExitCall : StateMachineBehaviour {

	public string sendName;

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Sent on every exit of this state; a missing receiver raises no error.
		animator.gameObject.SendMessage (sendName, SendMessageOptions.DontRequireReceiver);
	}
}
