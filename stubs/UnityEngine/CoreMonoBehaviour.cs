// Stand-in for UnityEngine's MonoBehaviour, coroutines and yield instructions, and AsyncOperation (run by Engine's frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCo(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = TypeMessages.Named(GetType(), methodName);
			MethodInfo mi = value != null && m.m1 != null ? m.m1 : m.m0 ?? m.m1;
			if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			return Engine.StartCo(this, e, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines) if (c.owner == this && c.routine == routine) c.done = true; }
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.done = true; }
		public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines) if (c.owner == this && c.name == methodName) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { mb = this, name = methodName, at = Time.tD + time, rate = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { mb = this, name = methodName, at = Time.tD + time, rate = repeatRate }); }
		public void CancelInvoke() { foreach (var i in Engine.invokes) if (i.mb == this) i.dead = true; }
		public void CancelInvoke(string methodName) { foreach (var i in Engine.invokes) if (i.mb == this && i.name == methodName) i.dead = true; }
		public bool IsInvoking() { foreach (var i in Engine.invokes) if (i.mb == this && !i.dead) return true; return false; }
		public bool IsInvoking(string methodName) { foreach (var i in Engine.invokes) if (i.mb == this && !i.dead && i.name == methodName) return true; return false; }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal double until;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double until;
		public WaitForSecondsRealtime(float time) { until = Time.utD + time; }
		public override bool keepWaiting { get { return Time.utD < until; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float prog;
		internal int stage;
		internal Action run;
		Action<AsyncOperation> onDone;

		public bool isDone { get { return done; } }
		public float progress { get { return prog; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed
		{
			add { if (done) value(this); else onDone += value; }
			remove { onDone -= value; }
		}
		internal void Finish()
		{
			if (done) return;
			done = true; prog = 1f;
			var d = onDone; onDone = null;
			if (d != null) try { d(this); } catch (Exception e) { Debug.LogException(e); }
		}
	}
}
