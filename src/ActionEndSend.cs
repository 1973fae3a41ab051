using UnityEngine;

public class ActionEndSend : StateMachineBehaviour
{

	public SimpleAI ai;

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Caches the AI found on the animator's object; if there is none, exit does nothing.
		if (ai == null) 
		{
			ai = animator.gameObject.GetComponent<SimpleAI> ();
		}

		if (ai != null) 
		{
			ai.ActionEnd ();
		}
	}
	
}
