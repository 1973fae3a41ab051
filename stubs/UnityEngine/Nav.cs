// Stand-in for UnityEngine's navigation (Unity 5.4 form in namespace UnityEngine): an agent walks straight to its destination at its speed, the nav mesh is everywhere.
using System;

namespace UnityEngine
{
	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }
	public enum ObstacleAvoidanceType { NoObstacleAvoidance = 0, LowQualityObstacleAvoidance = 1, MedQualityObstacleAvoidance = 2, GoodQualityObstacleAvoidance = 3, HighQualityObstacleAvoidance = 4 }
	public enum NavMeshObstacleShape { Capsule = 0, Box = 1 }

	public struct NavMeshHit
	{
		public Vector3 position, normal;
		public float distance;
		public int mask;
		public bool hit;
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
		public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
		public void ClearCorners() { corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, mask = areaMask, hit = true };
			return true;
		}
		public static bool CalculatePath(Vector3 source, Vector3 target, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { source, target };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
		public static bool Raycast(Vector3 source, Vector3 target, out NavMeshHit hit, int areaMask)
		{
			hit = new NavMeshHit { position = target, normal = Vector3.up, distance = Vector3.Distance(source, target), mask = areaMask };
			return false;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 dest, next;
		bool hasDest, synced;
		public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, baseOffset, radius = 0.5f, height = 2f;
		public bool updatePosition = true, updateRotation = true, autoBraking = true, autoRepath = true, autoTraverseOffMeshLink = true, isStopped;
		public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public int avoidancePriority = 50, areaMask = -1;
		public bool isOnNavMesh { get { return true; } }
		public bool isOnOffMeshLink { get { return false; } }
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return hasDest; } }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
		public Vector3 velocity { get; set; }
		public Vector3 desiredVelocity { get { return hasDest && !isStopped ? (dest - nextPosition).normalized * speed : Vector3.zero; } }
		public Vector3 nextPosition { get { Sync(); return next; } set { next = value; synced = true; } }
		public Vector3 steeringTarget { get { return hasDest ? dest : nextPosition; } }
		public Vector3 pathEndPosition { get { return hasDest ? dest : nextPosition; } }
		public Vector3 destination { get { return hasDest ? dest : nextPosition; } set { SetDestination(value); } }
		public float remainingDistance { get { return hasDest ? Vector3.Distance(nextPosition, dest) : 0f; } }
		public NavMeshPath path
		{
			get { NavMeshPath p = new NavMeshPath(); if (hasDest) NavMesh.CalculatePath(nextPosition, dest, areaMask, p); return p; }
			set { if (value != null && value.corners.Length > 0) SetDestination(value.corners[value.corners.Length - 1]); }
		}
		void Sync() { if (!synced || updatePosition) { next = transform.position; synced = true; } }
		public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
		public bool SetPath(NavMeshPath p) { path = p; return true; }
		public bool CalculatePath(Vector3 target, NavMeshPath p) { return NavMesh.CalculatePath(nextPosition, target, areaMask, p); }
		public void ResetPath() { hasDest = false; velocity = Vector3.zero; }
		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Resume() { isStopped = false; }
		public bool Warp(Vector3 p) { transform.position = p; next = p; synced = true; hasDest = false; velocity = Vector3.zero; return true; }
		public void Move(Vector3 offset) { Vector3 p = nextPosition + offset; next = p; if (updatePosition) transform.position = p; }
		public bool SamplePathPosition(int areaMask, float maxDistance, out NavMeshHit hit) { hit = new NavMeshHit { position = nextPosition, hit = false }; return false; }
		public bool FindClosestEdge(out NavMeshHit hit) { hit = new NavMeshHit { position = nextPosition, normal = Vector3.up }; return true; }
		void Update()
		{
			Sync();
			float dt = Time.deltaTime;
			if (!hasDest || isStopped || dt <= 0f) { velocity = Vector3.zero; return; }
			Vector3 to = dest - next;
			float dist = to.magnitude;
			if (dist <= Math.Max(stoppingDistance, 1e-4f)) { velocity = Vector3.zero; if (dist <= 1e-4f) hasDest = false; return; }
			float step = Math.Min(speed * dt, dist - Math.Min(stoppingDistance, dist));
			Vector3 dir = to / dist;
			next += dir * step;
			velocity = dir * (step / dt);
			if (updatePosition) transform.position = next;
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
		}
	}

	public class NavMeshObstacle : Behaviour
	{
		public bool carving, carveOnlyStationary = true;
		public NavMeshObstacleShape shape = NavMeshObstacleShape.Capsule;
		public Vector3 center, size = Vector3.one, velocity;
		public float radius = 0.5f, height = 2f, carvingMoveThreshold = 0.1f, carvingTimeToStationary = 0.5f;
	}
}
