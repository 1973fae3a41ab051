// Stand-in for Invector's melee combat (vMeleeManager, vMeleeWeapon, vCollectableMelee, vTriggerAction) with this game's edits: an attack sends TakeDamage to tagged characters within the weapon's reach (and the hitbox's RedirectedOnTriggerEnter to the weapon).
using System;
using System.Collections.Generic;
using UnityEngine;
using Invector;

[Serializable]
public class HitProperties
{
	public List<string> hitDamageTags = new List<string> { "Enemy" };
	public bool useRecoil = true;
}

public class vMeleeManager : MonoBehaviour
{
	public HitProperties hitProperties = new HitProperties();
	public vMeleeWeapon rightArmHitbox;
	public vMeleeWeapon currentMeleeWeaponRA;
	public vMeleeWeapon currentMeleeWeaponLA;
	public vCollectableMelee currentCollectableRA;
	Transform rightWeaponRoot;

	// The unarmed attack (and its MoveSet_ID) comes from a default weapon on a child "RightArmHitbox".
	void Awake()
	{
		if (rightArmHitbox != null) return;
		var go = new GameObject("RightArmHitbox");
		go.transform.SetParent(transform, false);
		rightArmHitbox = go.AddComponent<vMeleeWeapon>();
	}

	public vMeleeWeapon CurrentWeapon
	{
		get { return currentMeleeWeaponRA != null ? currentMeleeWeaponRA : currentMeleeWeaponLA != null ? currentMeleeWeaponLA : rightArmHitbox; }
	}

	public void Attack() { Hit(CurrentWeapon, null); }

	public void CustomAttack(string attackName) { Hit(CurrentWeapon, attackName); }

	/// <summary>
	/// Invector registers hits through hitbox triggers during the attack animation. Here a hit
	/// lands at once on every tagged character within the weapon's distanceToAttack of the
	/// manager's own position, not the weapon's. The HashSet lets each character take damage only
	/// once per attack, even when it has several colliders.
	/// </summary>
	void Hit(vMeleeWeapon w, string attackName)
	{
		if (w == null || !w.isActive) return;
		var done = new HashSet<GameObject>();
		foreach (var col in Physics.OverlapSphere(transform.position, w.distanceToAttack))
		{
			if (col == null || col.transform.root == transform.root) continue;
			var ch = col.GetComponentInParent<vCharacter>();
			var target = ch != null ? ch.gameObject : col.gameObject;
			if (!hitProperties.hitDamageTags.Contains(col.gameObject.tag) && !hitProperties.hitDamageTags.Contains(target.tag)) continue;
			if (!done.Add(target)) continue;
			var d = new Damage(w.damage);
			d.sender = w.transform;
			d.attackObject = gameObject;
			d.hitPosition = Vector3.Lerp(transform.position, target.transform.position, 0.5f) + Vector3.up;
			if (attackName != null) d.attackName = attackName;
			if (w.hitParticles != null) Instantiate(w.hitParticles, d.hitPosition, Quaternion.identity);
			w.SendMessage("RedirectedOnTriggerEnter", col, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("TakeDamage", d, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void SetRightMeleeWeapon(Transform weapon)
	{
		var anim = GetComponent<Animator>();
		var hand = anim != null ? anim.GetBoneTransform(HumanBodyBones.RightHand) : null;
		// A held item that FIKHoldHandItem places at the ROOT (a vehicle to ride) goes under the character itself.
		var fik = weapon.GetComponent("FIKHoldHandItem");
		if (fik != null && fik.GetType().GetField("setpos").GetValue(fik).ToString() == "ROOT") hand = null;
		weapon.SetParent(hand != null ? hand : transform, false);
		weapon.localPosition = Vector3.zero;
		weapon.localRotation = Quaternion.identity;
		var rb = weapon.GetComponent<Rigidbody>();
		if (rb != null) rb.isKinematic = true;
		rightWeaponRoot = weapon;
		currentMeleeWeaponRA = weapon.GetComponentInChildren<vMeleeWeapon>();
		GetCombatID();
	}

	public void SetRightWeaponHandler(vCollectableMelee handler)
	{
		currentCollectableRA = handler;
		if (handler != null) handler.isEquipped = true;
	}

	public void DropRightWeapon()
	{
		var c = currentCollectableRA;
		var root = rightWeaponRoot;
		currentMeleeWeaponRA = null;
		currentCollectableRA = null;
		rightWeaponRoot = null;
		if (c != null) c.isEquipped = false;
		if (c != null && c.destroyOnDrop) Destroy(c.gameObject);
		else if (root != null) root.SetParent(null, true);
		GetCombatID();
	}

	public void GetCombatID()
	{
		var w = CurrentWeapon;
		var anim = GetComponent<Animator>();
		if (w == null || anim == null) return;
		anim.SetInteger("ATK_ID", w.ATK_ID);
		anim.SetInteger("MoveSet_ID", w.MoveSet_ID);
	}
}

public class vMeleeWeapon : MonoBehaviour
{
	public int ATK_ID;
	public int MoveSet_ID;
	public float distanceToAttack = 1.5f;
	public Damage damage = new Damage(10, false, false);
	public float staminaCost = 10f;
	public GameObject audioSource;
	public List<AudioClip> hitSounds = new List<AudioClip>();
	public List<AudioClip> recoilSounds = new List<AudioClip>();
	public List<AudioClip> defSounds = new List<AudioClip>();
	public GameObject hitParticles;
	public bool isThrowItem;
	public bool isRolling;
	public bool isActive = true;

	public void SetActiveWeapon(bool active) { isActive = active; }
}

public class vCollectableMelee : MonoBehaviour
{
	public bool destroyOnDrop;
	public string handler = "";
	public string message = "";
	public bool isEquipped;
}

public class vTriggerAction : MonoBehaviour
{
	public string message = "";
}
