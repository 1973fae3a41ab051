// Stand-in for UnityEngine.Events: UnityEvent/UnityAction listener lists invoked in order (no persistent inspector calls).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 a);
	public delegate void UnityAction<T0, T1>(T0 a, T1 b);
	public delegate void UnityAction<T0, T1, T2>(T0 a, T1 b, T2 c);

	[Serializable]
	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> calls = new List<Delegate>();
		protected void Add(Delegate d) { if (d != null) calls.Add(d); }
		protected void Remove(Delegate d) { calls.Remove(d); }
		public void RemoveAllListeners() { calls.Clear(); }
		public int GetPersistentEventCount() { return 0; }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction a) { Add(a); }
		public void RemoveListener(UnityAction a) { Remove(a); }
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> a) { Add(a); }
		public void RemoveListener(UnityAction<T0> a) { Remove(a); }
		public void Invoke(T0 a0) { foreach (UnityAction<T0> a in calls.ToArray()) a(a0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> a) { Add(a); }
		public void RemoveListener(UnityAction<T0, T1> a) { Remove(a); }
		public void Invoke(T0 a0, T1 a1) { foreach (UnityAction<T0, T1> a in calls.ToArray()) a(a0, a1); }
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> a) { Add(a); }
		public void RemoveListener(UnityAction<T0, T1, T2> a) { Remove(a); }
		public void Invoke(T0 a0, T1 a1, T2 a2) { foreach (UnityAction<T0, T1, T2> a in calls.ToArray()) a(a0, a1, a2); }
	}
}
