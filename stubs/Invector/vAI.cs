// Stand-in for Invector's melee AI (v_AIMotor, v_AIController with this game's edits, v_SpriteHealth): finds or is given a target, chases it and attacks within chaseStopDistance.
using UnityEngine;

namespace Invector
{
	public class v_AIMotor : vCharacter
	{
		public enum AIStates { Idle, Chase }

		public AIStates currentState = AIStates.Idle;
		public float maxStamina = 100f;
		public float chaseSpeed = 3f;
		public float chaseStopDistance = 1f;
		public float attackInterval = 1.5f;
		public float maxDetectDistance = 10f;
		public vMeleeManager meleeManager;
		protected Transform target;

		public float TargetDistance { get { return target != null ? Vector3.Distance(transform.position, target.position) : float.MaxValue; } }

		public bool CheckTarget() { return target != null; }
	}

	public class v_AIController : v_AIMotor
	{
		public bool isInvader;
		public vCollectableMelee invaderWeapon;
		bool isHeadress;
		float nextAttack;
		NavMeshAgent agent;

		void Awake()
		{
			if (animator == null) animator = GetComponent<Animator>();
			if (meleeManager == null) meleeManager = GetComponentInChildren<vMeleeManager>();
			agent = GetComponent<NavMeshAgent>();
		}

		void Start() { currentHealth = maxHealth; }

		void Update()
		{
			if (currentHealth <= 0f || isHeadress) return;
			if (target == null)
			{
				var p = GameObject.FindWithTag("Player");
				// Only an object tagged Player within maxDetectDistance is found here. Invector's
				// AI uses its own detection settings, with a field of view.
				if (p != null && Vector3.Distance(transform.position, p.transform.position) <= maxDetectDistance) { target = p.transform; currentState = AIStates.Chase; }
			}
			if (currentState != AIStates.Chase || target == null) return;
			var to = target.position - transform.position;
			to.y = 0f;
			if (to.sqrMagnitude > 0.0001f) transform.rotation = Quaternion.LookRotation(to);
			bool useAgent = agent != null && agent.enabled;
			if (to.magnitude > chaseStopDistance)
			{
				if (useAgent) agent.SetDestination(target.position);
				else transform.position += to.normalized * Mathf.Min(chaseSpeed * Time.deltaTime, to.magnitude - chaseStopDistance);
				return;
			}
			if (useAgent) agent.ResetPath();
			if (Time.time >= nextAttack && meleeManager != null)
			{
				nextAttack = Time.time + attackInterval;
				meleeManager.Attack();
			}
		}

		public override void TakeDamage(Damage damage)
		{
			base.TakeDamage(damage);
			if (damage != null && damage.attackObject != null && currentHealth > 0f) { target = damage.attackObject.transform; currentState = AIStates.Chase; }
		}

		public Transform GetTarget() { return target; }
		public void SetManualTarget(Transform t) { target = t; }
		public void SetHeadressState(bool value) { isHeadress = value; }
	}

	public class v_SpriteHealth : MonoBehaviour
	{
		/// <summary>
		/// This is an empty body in the stub. Invector's v_SpriteHealth drives the health bar and
		/// damage text shown above the AI.
		/// </summary>
		public void Damage(int value) { }
	}
}
