/*
 * Character set to full health and alive at Awake. Delete removes this component at once and,
 * destroyTime seconds later, spawns destroyEffect at the prefab's own position if it is set.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using System;
using Invector.CharacterController;

public class TargetItem : Invector.vCharacter {

	/// <summary>
	/// プレイヤーのアニメID
	/// </summary>
	public int targetItemAnim_ID;

	public float destroyTime = 10.0f;

	public GameObject destroyEffect;
	void Awake()
	{
		currentHealth = maxHealth;
		isDead = false;
	}
	public void Delete()
	{
		Destroy ( this );

		Observable
			.Timer(TimeSpan.FromSeconds( destroyTime))
			.First()
			.Subscribe(x=>{
			if( destroyEffect != null )
			{
				Instantiate( destroyEffect );
			}
		}).AddTo(this.gameObject);
	}
}
