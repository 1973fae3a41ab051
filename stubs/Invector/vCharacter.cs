// Stand-in for Invector's vCharacter and third-person player (motor, controller, camera, HUD) with this game's edits: moves on the "Horizontal"/"Vertical" axes, attacks on "Attack", picks up or drops a weapon on "EquipRight", throws it on "Throw".
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Invector
{
	public class vCharacter : MonoBehaviour
	{
		public int maxHealth = 100;
		public float currentHealth = 100f;
		public bool isDead;
		public bool ragdolled;
		public Animator animator;

		/// <summary>
		/// Only health and isDead change here. Invector's vCharacter also raises its receive-damage
		/// and death events, and asks for the ragdoll when activeRagdoll is set.
		/// </summary>
		public virtual void TakeDamage(Damage damage)
		{
			if (damage == null || currentHealth <= 0f) return;
			currentHealth = Mathf.Max(0f, currentHealth - damage.value);
			if (currentHealth <= 0f) isDead = true;
		}

		/// <summary>
		/// Only the flag is set here. No ragdoll physics is switched on, as Invector's ragdoll
		/// would be.
		/// </summary>
		public void EnableRagdoll() { ragdolled = true; }
		public virtual void ResetRagdoll() { ragdolled = false; }
		public virtual void RagdollGettingUp() { ragdolled = false; }
	}

	public class vThirdPersonMotor : vCharacter
	{
		public float maxStamina = 100f;
		public float currentStamina = 100f;
		public float staminaRecovery = 20f;
		public float sprintStaminaCost = 15f;
		public Rigidbody _rigidbody;
		public bool isSprint;
		public bool isActionHag;
		public bool lockMovement;
		public float extraMoveSpeed = 4.5f;
		public float stopMoveDistance = 0.3f;
		public float stopMoveHeight = 0.65f;

		public Transform GetTransform { get { return transform; } }

		public void SetExtraMoveSpeed(float value) { extraMoveSpeed = value; }
	}
}

namespace Invector.CharacterController
{
	public class vThirdPersonController : vThirdPersonMotor
	{
		public static vThirdPersonController instance;
		public v3rdPersonCamera tpCamera;
		public vHUDController hud;
		public vMeleeManager meleeManager;
		public float throwPower = 10f;
		vTriggerAction triggerAction;
		vCollectableMelee collectable;
		float groundY;

		void Awake()
		{
			instance = this;
			if (_rigidbody == null) _rigidbody = GetComponent<Rigidbody>();
			if (animator == null) animator = GetComponent<Animator>();
			if (meleeManager == null) meleeManager = GetComponentInChildren<vMeleeManager>();
			currentHealth = maxHealth;
			currentStamina = maxStamina;
		}

		void Start()
		{
			if (tpCamera == null) tpCamera = FindObjectOfType<v3rdPersonCamera>();
			if (tpCamera != null && tpCamera.target == null) tpCamera.target = transform;
			if (hud == null) hud = FindObjectOfType<vHUDController>();
			groundY = transform.position.y;
		}

		void Update()
		{
			// No collision response here: the body is held at its starting height instead of falling.
			if (_rigidbody != null && !_rigidbody.isKinematic)
			{
				_rigidbody.velocity = Vector3.zero;
				if (transform.position.y < groundY) transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
			}
			if (isDead || currentHealth <= 0f || lockMovement) { isSprint = false; return; }
			float dt = Time.deltaTime;
			// Input is read on world axes and the position is moved directly. Invector's
			// controller turns input by the camera's facing and moves through the animator and
			// rigidbody.
			var move = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
			if (move.magnitude > 1f) move.Normalize();
			bool moving = move.sqrMagnitude > 0.0001f;
			isSprint = moving && Input.GetButton("Sprint") && currentStamina > 0f;
			if (moving)
			{
				transform.position += move * extraMoveSpeed * (isSprint ? 1.5f : 1f) * dt;
				transform.rotation = Quaternion.LookRotation(move);
			}
			if (animator != null) animator.SetFloat("InputMagnitude", move.magnitude);
			currentStamina = isSprint ? Mathf.Max(0f, currentStamina - sprintStaminaCost * dt) : Mathf.Min(maxStamina, currentStamina + staminaRecovery * dt);

			if (Input.GetButtonDown("Attack") && meleeManager != null && !isActionHag && currentStamina > 0f)
			{
				var w = meleeManager.CurrentWeapon;
				currentStamina = Mathf.Max(0f, currentStamina - (w != null ? w.staminaCost : 0f));
				meleeManager.Attack();
			}
			if (Input.GetButtonDown("Action") && triggerAction != null) CustomActionCall();
			if (collectable != null && collectable.isEquipped) collectable = null;
			if (hud != null) hud.ShowPrompts(collectable != null ? collectable.message : null, triggerAction != null ? triggerAction.message : null);
			if (Input.GetButtonDown("EquipRight") && collectable != null) { SetWeapon(collectable.gameObject); collectable = null; }
			else if (Input.GetButtonDown("EquipRight") && meleeManager != null && meleeManager.currentCollectableRA != null) meleeManager.DropRightWeapon();
			if (Input.GetButtonDown("Throw") && meleeManager != null && meleeManager.currentCollectableRA != null && meleeManager.CurrentWeapon.isThrowItem) ThrowWeapon();
		}

		void OnTriggerEnter(Collider other)
		{
			var t = other.GetComponent<vTriggerAction>();
			if (t != null) triggerAction = t;
			var c = other.GetComponentInParent<vCollectableMelee>();
			if (c != null && !c.isEquipped) collectable = c;
		}

		void OnTriggerExit(Collider other)
		{
			if (triggerAction != null && other.gameObject == triggerAction.gameObject) triggerAction = null;
			if (collectable != null && other.GetComponentInParent<vCollectableMelee>() == collectable) collectable = null;
		}

		// The held weapon leaves the hand forward as a flying ThrowItem (the game's damage carrier) that hits with the melee manager's tags.
		void ThrowWeapon()
		{
			var c = meleeManager.currentCollectableRA;
			bool destroy = c.destroyOnDrop;
			c.destroyOnDrop = false;
			meleeManager.DropRightWeapon();
			c.destroyOnDrop = destroy;
			c.transform.position = transform.position + transform.forward + Vector3.up;
			var type = Type.GetType("ThrowItem, Game");
			if (type != null) type.GetField("vmm").SetValue(c.gameObject.AddComponent(type), meleeManager);
			var body = c.GetComponent<Rigidbody>();
			if (body == null) return;
			body.isKinematic = false;
			body.AddForce(transform.forward * throwPower + Vector3.up * 2f, ForceMode.Impulse);
		}

		public void SetWeapon(GameObject weapon)
		{
			var c = weapon.GetComponentInChildren<vCollectableMelee>();
			if (c == null || meleeManager == null) return;
			if (meleeManager.currentMeleeWeaponRA != null) meleeManager.DropRightWeapon();
			meleeManager.SetRightMeleeWeapon(c.transform);
			meleeManager.SetRightWeaponHandler(c);
		}

		// The trigger action the player stands in may name an object and a message to send (vTriggerActionCustom's sendCallObject/sendMessageName).
		public void CustomActionCall()
		{
			if (triggerAction == null) return;
			var t = triggerAction.GetType();
			var go = t.GetField("sendCallObject")?.GetValue(triggerAction) as GameObject;
			var msg = t.GetField("sendMessageName")?.GetValue(triggerAction) as string;
			if (go != null && !string.IsNullOrEmpty(msg)) go.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
		}

		public void FinishMoveComplate() { lockMovement = false; }

		public void ShowText(string text)
		{
			if (hud != null) hud.FadeText(text, 2f, 0.5f);
			else Debug.Log("[hud] " + text);
		}
	}

	public class v3rdPersonCamera : MonoBehaviour
	{
		public Transform target;
		public Transform lockTarget;
		public float distance = 3f;
		public float height = 1.8f;

		/// <summary>
		/// The camera is held at a fixed height and distance behind the target. Unlike Invector's
		/// camera, it has no mouse orbit and no collision pull-in.
		/// </summary>
		void LateUpdate()
		{
			if (target == null) return;
			transform.position = target.position + Vector3.up * height - target.forward * distance;
			transform.LookAt(lockTarget != null ? lockTarget.position : target.position + Vector3.up * (height * 0.5f));
		}
	}

	public class vHUDController : MonoBehaviour
	{
		public Slider healthSlider;
		public Slider staminaSlider;
		public UILabel equipText, interactableText;
		public Text itemText;
		public string currentText;
		float textEnd;

		/// <summary>
		/// In this stub the text is only stored and logged, with nothing drawn or faded. Invector's
		/// HUD fades the text on screen.
		/// </summary>
		public void FadeText(string text, float duration, float fadeDuration)
		{
			currentText = text;
			textEnd = Time.time + duration + fadeDuration;
			Debug.Log("[hud] " + text);
		}

		// The pickup's name and the trigger action's text show while the player stands at them.
		public void ShowPrompts(string item, string action)
		{
			if (equipText != null) { equipText.enabled = item != null; equipText.text = item ?? ""; }
			if (itemText != null) { itemText.enabled = item != null; itemText.text = item ?? ""; }
			if (interactableText != null) { interactableText.enabled = action != null; interactableText.text = action ?? ""; }
		}

		void Update()
		{
			var p = vThirdPersonController.instance;
			if (p != null)
			{
				if (healthSlider != null) { healthSlider.maxValue = p.maxHealth; healthSlider.value = p.currentHealth; }
				if (staminaSlider != null) { staminaSlider.maxValue = p.maxStamina; staminaSlider.value = p.currentStamina; }
			}
			if (currentText != null && Time.time >= textEnd) currentText = null;
		}
	}
}
