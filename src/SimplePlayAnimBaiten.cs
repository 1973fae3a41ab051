/*
 * Plays the Animator state named animName when called, which is "ThankYou" by default.
 */
using UnityEngine;

public class SimplePlayAnimBaiten : MonoBehaviour
{

	public Animator anim;
	public string animName = "ThankYou";
	
	void Start()
	{
	}
	
	public void PlayThankYou()
	{
		anim.Play(animName);
	}
}
