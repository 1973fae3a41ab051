// Stand-in for Opsive Behavior Designer's runtime: shared variables, tasks, and a BehaviorTree that ticks the tasks it is given once a frame (a ParentTask ticks its children itself).
using System;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime
{
	[Serializable]
	public abstract class SharedVariable<T>
	{
		public T Value;
	}

	[Serializable]
	public class SharedFloat : SharedVariable<float>
	{
		public static implicit operator SharedFloat(float value) { return new SharedFloat { Value = value }; }
	}

	[Serializable]
	public class SharedGameObject : SharedVariable<GameObject>
	{
	}

	public abstract class Behavior : MonoBehaviour
	{
		public List<Task> tasks = new List<Task>();

		// A parent's children belong to the same tree.
		void Adopt(Task t)
		{
			t.Owner = this;
			if (t is ParentTask p) foreach (var c in p.children) Adopt(c);
			t.OnAwake();
		}

		// Each top task runs on its own: started, updated every frame, ended and restarted once it stops running.
		void Update()
		{
			foreach (var t in tasks.ToArray())
			{
				if (t.Owner != this) Adopt(t);
				if (!t.started) { t.started = true; t.OnStart(); }
				if (t.OnUpdate() != TaskStatus.Running) { t.started = false; t.OnEnd(); }
			}
		}
	}

	public class BehaviorTree : Behavior
	{
	}
}

namespace BehaviorDesigner.Runtime.Tasks
{
	/// <summary>
	/// Behavior Designer's TaskStatus has Inactive as its first member, before Failure, Success and
	/// Running. This stub has three members, so Failure is 0 here.
	/// </summary>
	public enum TaskStatus { Failure, Success, Running }

	public abstract class Task
	{
		internal bool started;
		public Behavior Owner { get; internal set; }
		public GameObject gameObject { get { return Owner != null ? Owner.gameObject : null; } }
		public Transform transform { get { return Owner != null ? Owner.transform : null; } }

		protected T GetComponent<T>() where T : Component { return gameObject != null ? gameObject.GetComponent<T>() : null; }

		public virtual void OnAwake() { }
		public virtual void OnStart() { }
		public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
		public virtual void OnEnd() { }
		public virtual void OnReset() { }
	}

	public abstract class Action : Task { }
	public abstract class ParentTask : Task { public List<Task> children = new List<Task>(); }
	public abstract class Conditional : Task { }

	[AttributeUsage(AttributeTargets.Class)]
	public class TaskDescriptionAttribute : Attribute { public TaskDescriptionAttribute(string description) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class TaskIconAttribute : Attribute { public TaskIconAttribute(string iconPath) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class TaskCategoryAttribute : Attribute { public TaskCategoryAttribute(string category) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
	public abstract class NavMeshMovement : Action
	{
		public SharedFloat arriveDistance = 0.2f;
		protected NavMeshAgent navMeshAgent;

		public override void OnAwake() { navMeshAgent = GetComponent<NavMeshAgent>(); }

		/// <summary>
		/// Unlike Behavior Designer's NavMeshMovement, which applies its speed and angularSpeed
		/// variables to the agent when it starts, this stub only resumes the agent and sets no
		/// speed.
		/// </summary>
		public override void OnStart() { if (navMeshAgent != null && navMeshAgent.enabled) navMeshAgent.Resume(); }

		protected bool SetDestination(Vector3 destination)
		{
			return navMeshAgent != null && navMeshAgent.enabled && navMeshAgent.SetDestination(destination);
		}

		protected bool HasArrived()
		{
			return navMeshAgent != null && !navMeshAgent.pathPending && navMeshAgent.remainingDistance <= arriveDistance.Value;
		}

		protected void Stop() { if (navMeshAgent != null && navMeshAgent.enabled) navMeshAgent.Stop(); }

		public override void OnEnd() { Stop(); }

		public override void OnReset() { arriveDistance = 0.2f; }
	}
}
