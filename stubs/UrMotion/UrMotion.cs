// Stand-in for the missing parts of UrMotion (Source.Constant, GameObject.MotionP with AimCriticalDampingAt and StartDelay): moves the local position toward a target with critical damping over the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UrMotion
{
	public static class Source
	{
		public static IEnumerator<V> Constant<V>(V val)
		{
			while (true) yield return val;
		}
	}

	public static class MotionExtensions
	{
		public static MotionBehaviour MotionP(this GameObject go)
		{
			MotionBehaviour m = go.AddComponent<MotionBehaviour>();
			m.order = ++MotionBehaviour.counter;
			return m;
		}
	}

	public class MotionBehaviour : MonoBehaviour
	{
		internal static int counter;
		internal int order;
		private Vector2 aim, velocity;
		private float omega = -1f, delay;
		private bool started;

		public MotionBehaviour AimCriticalDampingAt(Vector2 target, float time)
		{
			aim = target;
			omega = 6f / Mathf.Max(time, 0.01f);
			return this;
		}

		public MotionBehaviour StartDelay(float seconds)
		{
			delay = seconds;
			return this;
		}

		void Update()
		{
			if (omega < 0f) return;
			float dt = Time.deltaTime;
			if (delay > 0f) { delay -= dt; return; }
			if (!started)
			{
				started = true;
				foreach (MotionBehaviour m in GetComponents<MotionBehaviour>())
					if (m.order < order) { m.omega = -1f; Destroy(m); }
			}
			Vector3 lp = transform.localPosition;
			Vector2 x = new Vector2(lp.x, lp.y) - aim;
			Vector2 c = velocity + omega * x;
			float k = (float)Math.Exp(-omega * dt);
			x = (x + c * dt) * k;
			velocity = (velocity - omega * dt * c) * k;
			if (x.magnitude < 0.01f && velocity.magnitude < 0.01f) { x = Vector2.zero; omega = -1f; Destroy(this); }
			transform.localPosition = new Vector3(aim.x + x.x, aim.y + x.y, lp.z);
		}
	}
}
