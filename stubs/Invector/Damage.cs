// Stand-in for Invector's Damage record (with this game's edits), HittEffectInfo and vRagdollCollision: plain data passed with TakeDamage.
using System;
using UnityEngine;

[Serializable]
public class Damage
{
	public int value;
	public string attackName = "";
	public bool activeRagdoll;
	public Transform sender;
	public Vector3 hitPosition;
	public int recoil_id;
	public GameObject attackObject;
	public Vector3 ragdollForce;
	public bool isThrowAttack;
	public int throw_id;

	// attacker is the attacking character: it becomes both the sender and the attackObject.
	public Damage(int value, bool isThrowAttack, bool activeRagdoll, Transform attacker = null, int recoil_id = 0, Vector3 hitPosition = default(Vector3), string attackName = "")
	{
		this.value = value;
		this.isThrowAttack = isThrowAttack;
		this.activeRagdoll = activeRagdoll;
		this.sender = attacker;
		this.attackObject = attacker != null ? attacker.gameObject : null;
		this.recoil_id = recoil_id;
		this.hitPosition = hitPosition;
		this.attackName = attackName;
	}

	public Damage(Damage d)
	{
		value = d.value; attackName = d.attackName; activeRagdoll = d.activeRagdoll; sender = d.sender;
		hitPosition = d.hitPosition; recoil_id = d.recoil_id; attackObject = d.attackObject;
		ragdollForce = d.ragdollForce; isThrowAttack = d.isThrowAttack; throw_id = d.throw_id;
	}
}

public class vRagdollCollision
{
}

namespace Invector
{
	public class HittEffectInfo
	{
		public HittEffectInfo(Vector3 position, Quaternion rotation, string attackName)
		{
		}
	}
}
