/*
 * Watches the vCharacter's health each frame and stops at the first reading at or below zero;
 * without a vCharacter nothing is watched.
 */
using UnityEngine;
using UniRx;
using Behavior = BehaviorDesigner.Runtime.Behavior;

public class DeadEventer : MonoBehaviour 
{
	void Awake()
	{
		var vc = gameObject.GetComponent<Invector.vCharacter>();
		if(vc){
			this.ObserveEveryValueChanged(x => {
				return vc.currentHealth;
			}).Where(x => x <= 0).First().
			Subscribe(x =>
				{
				}).AddTo(this.gameObject);

		}
	}
}
