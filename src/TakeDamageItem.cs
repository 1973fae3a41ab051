/*
 * Gives its object the TakeDmgItem tag on Awake.
 */
using UnityEngine;
using Invector.CharacterController;


public class TakeDamageItem : MonoBehaviour 
{
	void Awake()
	{
		this.gameObject.tag = "TakeDmgItem";
	}

	public void TakeDamage()
	{

	}

}
