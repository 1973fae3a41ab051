using UnityEngine;
using Invector;

public class CustomAttackSender : StateMachineBehaviour
{

	public bool isActionCall = false;
	public float callStartTime = 0.5f;
	public string attackName = string.Empty;

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		isActionCall = false;
	}
	
	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (!isActionCall)
		{
			// callStartTime is normalized, e.g. 0.5 fires at half of the clip's first play.
			if (stateInfo.normalizedTime >= callStartTime)
			{
				// Set before the lookup, so the attack is attempted once per state pass even when
				// no melee manager is found.
				isActionCall = true;

				vMeleeManager meleeAttackController = animator.gameObject.GetComponentInChildren<vMeleeManager> ();
				if (meleeAttackController != null) {
					meleeAttackController.CustomAttack (attackName);
				}
			}
		}
	}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		isActionCall = false;
	}
}
