using UnityEngine;

public class AnimEventCall : StateMachineBehaviour
{
	public enum TARGET
	{
		ENTER,
		EXIT,
	}

	/// <summary>
	/// 送るメソッド名
	/// </summary>
	public string sendName;

	/// <summary>
	/// 送る場所
	/// false：GetComponent
	/// true：GetComponentInChildren
	/// </summary>
	/// <value><c>true</c> if is BroadcastMessage; otherwise, <c>false</c>.</value>
	public bool isBroadcastMessage;

	/// <summary>
	/// Picks whether the message fires on state enter or on state exit; the other callback does
	/// nothing.
	/// </summary>
	public TARGET target = TARGET.EXIT;

	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (target == TARGET.ENTER) 
		{
			if (isBroadcastMessage) 
			{
				// No receiver is required, so an unmatched name sends nothing and raises no error.
				// Broadcast also reaches child objects.
				animator.gameObject.BroadcastMessage (sendName, SendMessageOptions.DontRequireReceiver);
			} else 
			{
				animator.gameObject.SendMessage (sendName, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (target == TARGET.EXIT) 
		{
			if (isBroadcastMessage) 
			{
				animator.gameObject.BroadcastMessage (sendName, SendMessageOptions.DontRequireReceiver);
			} else 
			{
				animator.gameObject.SendMessage (sendName, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
