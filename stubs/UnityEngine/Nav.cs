// Stand-in for UnityEngine's navigation (Unity 5.4 form in namespace UnityEngine): an agent walks straight to its destination at its speed, the nav mesh is everywhere.
using System;

namespace UnityEngine
{
	public enum NavMeshPathStatus { PathComplete = 0, PathInvalid = 2 }

	public class NavMeshAgent : Behaviour
	{
		Vector3 dest, next;
		bool hasDest, synced;
		public float speed = 3.5f, angularSpeed = 120f, stoppingDistance;
		public bool updatePosition = true, updateRotation = true, isStopped;
		/// <summary>
		/// Always false here, since a path is treated as ready at once; in Unity a path request can
		/// stay pending for some frames after SetDestination.
		/// </summary>
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return hasDest; } }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
		public Vector3 nextPosition { get { Sync(); return next; } set { next = value; synced = true; } }
		public float remainingDistance { get { return hasDest ? Vector3.Distance(nextPosition, dest) : 0f; } }
		void Sync() { if (!synced || updatePosition) { next = transform.position; synced = true; } }
		public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
		public void ResetPath() { hasDest = false; }
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		void Update()
		{
			Sync();
			float dt = Time.deltaTime;
			if (!hasDest || isStopped || dt <= 0f) return;
			Vector3 to = dest - next;
			float dist = to.magnitude;
			if (dist <= Math.Max(stoppingDistance, 1e-4f)) { if (dist <= 1e-4f) hasDest = false; return; }
			float step = Math.Min(speed * dt, dist - Math.Min(stoppingDistance, dist));
			Vector3 dir = to / dist;
			next += dir * step;
			if (updatePosition) transform.position = next;
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
		}
	}
}
