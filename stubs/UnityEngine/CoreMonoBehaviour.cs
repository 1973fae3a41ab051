// Stand-in for UnityEngine's MonoBehaviour, coroutines and yield instructions, and AsyncOperation (run by Engine's frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCo(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = TypeMessages.Named(GetType(), methodName);
			MethodInfo mi = value != null && m.m1 != null ? m.m1 : m.m0 ?? m.m1;
			if (mi == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			return Engine.StartCo(this, e);
		}
		/// <summary>
		/// Unity also offers StopCoroutine; this stub has only this method, which just flags each
		/// coroutine this behaviour owns as done.
		/// </summary>
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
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

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float prog;
		internal int stage;
		internal Action run;
		/// <summary>
		/// Nothing public sets this here, unlike Unity's AsyncOperation, which exposes a public
		/// completed event.
		/// </summary>
		Action<AsyncOperation> onDone;

		public bool isDone { get { return done; } }
		public float progress { get { return prog; } }
		public bool allowSceneActivation { get; set; } = true;
		internal void Finish()
		{
			if (done) return;
			done = true; prog = 1f;
			var d = onDone; onDone = null;
			if (d != null) try { d(this); } catch (Exception e) { Debug.LogException(e); }
		}
	}
}
