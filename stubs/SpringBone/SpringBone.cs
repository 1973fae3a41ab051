// Stand-in for Unity-chan's SpringBone: the game's SpringManager calls UpdateSpring each LateUpdate; the bone swings toward a damped spring tip kept out of the game's SpringCollider spheres.
using System.Reflection;
using UnityEngine;

public class SpringBone : MonoBehaviour
{
	public Transform child;
	public Vector3 boneAxis = new Vector3(-1f, 0f, 0f);
	public float radius = 0.05f;
	public float stiffnessForce = 0.01f;
	public float dragForce = 0.4f;
	public Vector3 springForce = new Vector3(0f, -0.0001f, 0f);
	// The game's SpringCollider components (in the game's assembly, so typed loosely); their public "radius" is read.
	public MonoBehaviour[] colliders = new MonoBehaviour[0];

	bool ready;
	float boneLength;
	Quaternion restLocalRotation;
	Vector3 tip, tipVelocity;

	public void UpdateSpring()
	{
		if (!ready)
		{
			ready = true;
			restLocalRotation = transform.localRotation;
			boneLength = child != null ? Vector3.Distance(transform.position, child.position) : 0.1f;
			if (boneLength <= 0f) boneLength = 0.1f;
			tip = RestTip();
		}
		float dt = Mathf.Max(Time.deltaTime, 0.0001f);
		transform.localRotation = restLocalRotation;
		Vector3 pull = (RestTip() - tip) * (stiffnessForce / (dt * dt)) + springForce / (dt * dt);
		tipVelocity = (tipVelocity + pull * dt) * Mathf.Clamp01(1f - dragForce);
		tip += tipVelocity * dt;
		tip = transform.position + (tip - transform.position).normalized * boneLength;
		foreach (var c in colliders)
		{
			if (c == null) continue;
			Vector3 away = tip - c.transform.position;
			FieldInfo r = c.GetType().GetField("radius");
			float min = radius + (r != null ? (float)r.GetValue(c) : 0f);
			if (away.sqrMagnitude < min * min && away.sqrMagnitude > 0f)
				tip = transform.position + ((c.transform.position + away.normalized * min) - transform.position).normalized * boneLength;
		}
		Vector3 axis = transform.TransformDirection(boneAxis);
		transform.rotation = Quaternion.FromToRotation(axis, tip - transform.position) * transform.rotation;
	}

	Vector3 RestTip()
	{
		return transform.position + transform.TransformDirection(boneAxis).normalized * boneLength;
	}
}
