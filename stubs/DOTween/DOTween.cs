// Stand-in for DOTween (DG.Tweening): value and transform tweens stepped on the engine's frames by a hidden runner, reaching their end values.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	public delegate void TweenCallback();

	/// <summary>
	/// DOTween defines many more ease types, such as sine, cubic, elastic and bounce. Only these
	/// four exist in this stub.
	/// </summary>
	public enum Ease { Linear, InQuad, OutQuad, InOutQuad }

	public abstract class Tween
	{
		internal float duration, delay, elapsed;
		internal int loops = 1, loopsDone;
		internal Ease ease = Ease.OutQuad;
		internal bool relative, started, killed;
		internal TweenCallback onComplete;
		internal UnityEngine.Object target;
		internal bool hasTarget;
		internal Action begin;
		internal Action<float, float> apply;

		internal bool Tick(float dt, out bool completed)
		{
			completed = false;
			if (killed || (hasTarget && target == null)) return true;
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return false;
				dt = -delay;
				delay = 0f;
			}
			if (!started) { started = true; begin(); }
			elapsed += dt;
			float p = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
			apply(Eval(p), p);
			if (p < 1f) return false;
			if (loops < 0 || ++loopsDone < loops) { elapsed = 0f; return false; }
			completed = true;
			return true;
		}

		internal void Kill()
		{
			killed = true;
		}

		private float Eval(float p)
		{
			switch (ease)
			{
				case Ease.InQuad: return p * p;
				case Ease.OutQuad: return p * (2f - p);
				case Ease.InOutQuad: return p < 0.5f ? 2f * p * p : 1f - 2f * (1f - p) * (1f - p);
				default: return p;
			}
		}
	}

	public class Tweener : Tween
	{
	}

	public static class DOTween
	{
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			float from = 0f, to = 0f;
			Tweener t = null;
			t = Create(duration, null, () => { from = getter(); to = t.relative ? from + endValue : endValue; },
				(e, p) => setter(p >= 1f ? to : from + (to - from) * e));
			return t;
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			int from = 0, to = 0;
			Tweener t = null;
			t = Create(duration, null, () => { from = getter(); to = t.relative ? from + endValue : endValue; },
				(e, p) => setter(p >= 1f ? to : (int)Math.Round(from + (to - from) * e)));
			return t;
		}

		internal static Tweener Create(float duration, UnityEngine.Object target, Action begin, Action<float, float> apply)
		{
			Tweener t = new Tweener { duration = duration, target = target, hasTarget = target != null, begin = begin, apply = apply };
			DOTweenRunner.Add(t);
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static int DOKill(this Component target) { return DOTweenRunner.Kill(target); }

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero, to = Vector3.zero;
			Tweener t = null;
			t = DOTween.Create(duration, target, () => { from = target.position; to = t.relative ? from + endValue : endValue; },
				(e, p) => target.position = p >= 1f ? to : Vector3.LerpUnclamped(from, to, e));
			return t;
		}

		/// <summary>
		/// Here this returns a Tweener that moves the whole path under one linear ease. DOTween's
		/// DOJump returns a Sequence and also takes an optional snapping argument.
		/// </summary>
		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 from = Vector3.zero, to = Vector3.zero;
			int jumps = Math.Max(1, numJumps);
			Tweener t = null;
			t = DOTween.Create(duration, target, () => { from = target.position; to = t.relative ? from + endValue : endValue; },
				(e, p) =>
				{
					float j = p * jumps % 1f;
					target.position = p >= 1f ? to : Vector3.LerpUnclamped(from, to, e) + Vector3.up * (jumpPower * 4f * j * (1f - j));
				});
			t.ease = Ease.Linear;
			return t;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }

		public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
	}

	internal class DOTweenRunner : MonoBehaviour
	{
		private static DOTweenRunner instance;
		private readonly List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween t)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<DOTweenRunner>();
			}
			instance.tweens.Add(t);
		}

		internal static int Kill(UnityEngine.Object target)
		{
			int n = 0;
			if (instance != null) foreach (Tween t in instance.tweens) if (t.target == target && !t.killed) { t.Kill(); n++; }
			return n;
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				bool done, completed = false;
				try { done = t.Tick(Time.deltaTime, out completed); }
				catch (Exception) { done = true; }
				if (done) tweens.Remove(t);
				if (completed && t.onComplete != null) t.onComplete();
			}
		}
	}
}
