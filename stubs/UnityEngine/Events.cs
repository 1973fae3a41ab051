// Stand-in for UnityEngine.Events: UnityEvent/UnityAction listener lists invoked in order (no persistent inspector calls).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 a);
	public delegate void UnityAction<T0, T1>(T0 a, T1 b);

	[Serializable]
	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> calls = new List<Delegate>();
		protected void Add(Delegate d) { if (d != null) calls.Add(d); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction a) { Add(a); }
		/// <summary>
		/// Only AddListener callbacks run; Unity also runs inspector-assigned persistent calls.
		/// </summary>
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}
}
