/*
 * On state entry, sets every Animator bool listed in flagName to value. If callName is non-empty,
 * it then sends that message to the animator's GameObject without requiring a receiver.
 */
using UnityEngine;

public class SimpleRagdollReset : StateMachineBehaviour
{

    /// <summary>
    /// Penguin:touchERRor
    /// </summary>
    public string[] flagName;
	public bool value;
	public string callName;

	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		for (int i = 0; i < flagName.Length; i++)
		{
			animator.SetBool (flagName [i], value);
		}

		if (!string.IsNullOrEmpty (callName)) 
		{
			animator.SendMessage (callName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
