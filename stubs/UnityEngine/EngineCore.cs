// Stand-in for Unity's player loop: the driver that the host and tests call (boot, frames, lifecycle messages, coroutines, scenes, resources, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static Action<string> Output = s => Console.WriteLine(s);
		public static event Action OnReset;
		public static bool QuitRequested { get; internal set; }

		public static string DataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "savedata");
				Directory.CreateDirectory(p);
				return Path.GetFullPath(p);
			}
		}

		internal sealed class Invocation { public MonoBehaviour mb; public string name; public double at; public float rate; public bool dead; }

		internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
		internal static readonly Dictionary<string, Object> loadedResources = new Dictionary<string, Object>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> behaviours = new List<Component>();
		internal static List<Component> pendingStart = new List<Component>();
		internal static List<GameObject> pendingAwake = new List<GameObject>();
		internal static readonly Stack<SceneData> buildTargets = new Stack<SceneData>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<KeyValuePair<Object, double>> delayedDestroy = new List<KeyValuePair<Object, double>>();
		static double fixedAcc;

		public static void RegisterScene(string name, Action build)
		{
			sceneBuilders[name] = build;
		}
		public static void RegisterResource(string path, Func<Object> load) { resources[path] = load; loadedResources.Remove(path); }
		public static GameObject Prefab(string name) { return new GameObject(name, true, null); }

		public static void Boot(Assembly game, string firstScene)
		{
			var late = new List<MethodInfo>();
			Type[] types;
			try { types = game.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
			foreach (var t in types)
			{
				if (t == null) continue;
				foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// No load type is read: each parameterless static method with this attribute
					// runs only after the first scene is loaded, whereas Unity runs those marked
					// BeforeSceneLoad before the scene loads.
					if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null && m.GetParameters().Length == 0) late.Add(m);
				}
			}
			SceneManager.LoadNow(firstScene, LoadSceneMode.Single);
			foreach (var m in late) RunStatic(m);
		}
		static void RunStatic(MethodInfo m) { try { m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null); } catch (Exception e) { Debug.LogException(e); } }

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < n; i++) Step();
		}

		public static void Step()
		{
			// Every frame advances time by exactly FrameTime (1/30 s, scaled by timeScale), so
			// Time.deltaTime is the same each frame here; in Unity it follows the real length of
			// each frame.
			Time.Advance(FrameTime);
			SceneManager.FrameBoundary();
			Input.NextFrame();
			RunStarts();
			fixedAcc += Time.deltaTime;
			// Catch-up is capped at 10 fixed steps per frame, and the reset after the loop throws
			// away any backlog above one step; Unity bounds catch-up through Time.maximumDeltaTime
			// instead. With the default 0.02 s step and 1/30 s frames, frames run one or two fixed
			// steps each.
			for (int n = 0; fixedAcc >= Time.fixedDeltaTime - 1e-6 && n < 10; n++)
			{
				fixedAcc -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Time.fixedT += Time.fixedDeltaTime;
				try
				{
					CallAll(2);
					try { Physics.Simulate(Time.fixedDeltaTime); } catch (Exception e) { Debug.LogException(e); }
				}
				finally { Time.inFixed = false; }
				RunCoroutines(1);
				RunStarts();
			}
			if (fixedAcc > Time.fixedDeltaTime) fixedAcc = 0;
			CallAll(1);
			RunCoroutines(0);
			RunInvokes();
			CallAll(3);
			RunCoroutines(2);
			EndOfFrame();
		}

		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects = new List<GameObject>(); behaviours = new List<Component>(); pendingStart = new List<Component>(); pendingAwake = new List<GameObject>();
			coroutines = new List<Coroutine>(); invokes = new List<Invocation>(); destroyQueue = new List<Object>(); delayedDestroy = new List<KeyValuePair<Object, double>>();
			buildTargets.Clear(); sceneBuilders.Clear(); resources.Clear(); loadedResources.Clear();
			fixedAcc = 0; QuitRequested = false; Object.lastId = 0;
			Time.Reset(); Input.Reset(); SceneManager.Reset(); Application.Reset(); Screen.Reset(); QualitySettings.Reset(); Gizmos.color = Color.white;
			OnReset?.Invoke();
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressButton(string name) { Input.pending.Add(name); }

		// ---- internals used by the engine stand-in ----
		internal static void Created(GameObject g)
		{
			objects.Add(g);
			if (g.prefab) return;
			if (buildTargets.Count > 0) { g.sceneData = buildTargets.Peek(); g.deferred = true; pendingAwake.Add(g); }
			else g.sceneData = SceneManager.active;
		}
		internal static void Register(Component c)
		{
			c.msgs = TypeMessages.Of(c.GetType());
			if (c.msgs.Update != null || c.msgs.FixedUpdate != null || c.msgs.LateUpdate != null) behaviours.Add(c);
		}
		internal static void BeginBuild(SceneData target) { buildTargets.Push(target); }
		internal static void EndBuild()
		{
			buildTargets.Pop();
			if (buildTargets.Count > 0) return;
			while (pendingAwake.Count > 0)
			{
				var list = pendingAwake; pendingAwake = new List<GameObject>();
				foreach (var g in list) g.deferred = false;
				foreach (var g in list)
					if (!g.destroyed && !g.prefab && g.activeInHierarchy)
						foreach (var c in g.comps.ToArray()) c.Refresh();
			}
		}

		internal static object Call(Component c, MethodInfo m, object arg)
		{
			object r = null;
			try { r = TypeMessages.Invoker(m)(c, arg); }
			catch (Exception e) { Debug.LogException(e); return null; }
			if (r is IEnumerator ie && c is MonoBehaviour mb) mb.StartCoroutine(ie);
			return r;
		}

		static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				var list = pendingStart; pendingStart = new List<Component>();
				foreach (var c in list)
				{
					if (c.started || !c.isOn || c.destroyed) continue;
					c.started = true;
					if (c.msgs.Start != null) Call(c, c.msgs.Start, null);
				}
			}
		}

		static void CallAll(int phase)
		{
			var arr = behaviours.ToArray();
			foreach (var c in arr)
			{
				if (!c.isOn || !c.started || c.destroyed) continue;
				var m = phase == 1 ? c.msgs.Update : phase == 2 ? c.msgs.FixedUpdate : c.msgs.LateUpdate;
				if (m != null) Call(c, m, null);
			}
		}

		internal static void Send(GameObject g, string name, object arg, SendMessageOptions opt, int mode)
		{
			if ((object)g == null || g.destroyed) return;
			var targets = new List<GameObject>();
			if (mode == 0) targets.Add(g);
			else if (mode == 2) { for (var t = g.tr; (object)t != null; t = t.par) targets.Add(t.go); }
			else CollectActive(g, targets);
			bool any = false;
			foreach (var t in targets)
				foreach (var c in t.comps.ToArray())
				{
					if (c.destroyed) continue;
					var m = TypeMessages.Named(c.GetType(), name);
					if (m.m0 == null && m.m1 == null) continue;
					if (arg != null && m.m1 != null && m.p1.IsInstanceOfType(arg)) { any = true; Call(c, m.m1, arg); }
					else if (m.m0 != null) { any = true; Call(c, m.m0, null); }
					else if (arg == null && !m.p1.IsValueType) { any = true; Call(c, m.m1, null); }
				}
			if (!any && opt == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
		static void CollectActive(GameObject g, List<GameObject> into)
		{
			if (!g.activeInHierarchy) return;
			into.Add(g);
			foreach (var k in g.tr.kids) CollectActive(k.go, into);
		}

		internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator e)
		{
			if (e == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if ((object)mb.go == null || !mb.go.activeInHierarchy || mb.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb };
			c.stack.Push(e);
			coroutines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				var top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; return; }
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator ie && !(y is CustomYieldInstruction)) { c.stack.Push(ie); continue; }
				c.wait = y; c.frame = Time.frameCount;
				if (y is WaitForSeconds w) c.until = Time.tD + w.seconds;
				return;
			}
		}
		static bool Ready(Coroutine c, int phase)
		{
			var w = c.wait;
			if (w is WaitForEndOfFrame) return phase == 2;
			if (w is WaitForFixedUpdate) return phase == 1;
			if (phase != 0 || Time.frameCount <= c.frame) return false;
			if (w is WaitForSeconds) return Time.tD >= c.until - 1e-6;
			if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine other) return other.done;
			return true;
		}
		static void RunCoroutines(int phase)
		{
			if (coroutines.Count == 0) return;
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				var o = c.owner;
				if (o.destroyed || (object)o.go == null || o.go.destroyed || !o.go.activeInHierarchy) { c.done = true; continue; }
				bool ready;
				try { ready = Ready(c, phase); } catch (Exception e) { Debug.LogException(e); c.done = true; continue; }
				if (ready) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void RunInvokes()
		{
			if (invokes.Count == 0) return;
			foreach (var i in invokes.ToArray())
			{
				if (i.dead) continue;
				if (i.mb.destroyed || (object)i.mb.go == null || i.mb.go.destroyed) { i.dead = true; continue; }
				if (Time.tD < i.at - 1e-6) continue;
				if (i.rate < 0f) i.dead = true; else i.at += Math.Max(i.rate, 1e-4f);
				var m = TypeMessages.Named(i.mb.GetType(), i.name).m0;
				if (m == null) { Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called."); i.dead = true; }
				else Call(i.mb, m, null);
			}
			invokes.RemoveAll(i => i.dead);
		}

		static void EndOfFrame()
		{
			if (delayedDestroy.Count > 0)
				foreach (var kv in delayedDestroy.ToArray())
					if (Time.tD >= kv.Value - 1e-6) { delayedDestroy.Remove(kv); destroyQueue.Add(kv.Key); }
			while (destroyQueue.Count > 0)
			{
				var list = destroyQueue; destroyQueue = new List<Object>();
				foreach (var o in list) DestroyNow(o);
			}
			Compact();
		}
		internal static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(c => c.destroyed);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject g)
			{
				var all = new List<GameObject>();
				Collect(g, all);
				foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c.isOn) { c.isOn = false; if (c.msgs.OnDisable != null) Call(c, c.msgs.OnDisable, null); }
				foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c.awoken && !c.destroyed && c.msgs.OnDestroy != null) Call(c, c.msgs.OnDestroy, null);
				foreach (var x in all) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
				if ((object)g.tr.par != null) g.tr.par.kids.Remove(g.tr);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				if (c.isOn) { c.isOn = false; if (c.msgs.OnDisable != null) Call(c, c.msgs.OnDisable, null); }
				if (c.awoken && c.msgs.OnDestroy != null) Call(c, c.msgs.OnDestroy, null);
				c.destroyed = true;
				if ((object)c.go != null) c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}
		static void Collect(GameObject g, List<GameObject> into)
		{
			into.Add(g);
			foreach (var k in g.tr.kids) Collect(k.go, into);
		}

		internal static Object LoadResource(string path)
		{
			if (path == null) return null;
			if (loadedResources.TryGetValue(path, out var o) && o != null) return o;
			if (!resources.TryGetValue(path, out var load)) return null;
			// The loader runs inside a build aimed at the active scene, so a GameObject it makes
			// with new GameObject rather than Engine.Prefab joins that scene and is handled when
			// the build ends; Unity's Resources.Load returns assets that sit in no scene.
			BeginBuild(SceneManager.active);
			try { o = load(); }
			catch (Exception e) { Debug.LogException(e); o = null; }
			finally { EndBuild(); }
			if ((object)o != null) loadedResources[path] = o;
			return o;
		}
	}

	internal sealed class TypeMessages
	{
		internal sealed class Pair { public MethodInfo m0, m1; public Type p1; }
		public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
		static readonly Dictionary<Type, TypeMessages> cache = new Dictionary<Type, TypeMessages>();
		static readonly Dictionary<(Type, string), Pair> named = new Dictionary<(Type, string), Pair>();

		public static TypeMessages Of(Type t)
		{
			if (cache.TryGetValue(t, out var m)) return m;
			m = new TypeMessages
			{
				Awake = Named(t, "Awake").m0, OnEnable = Named(t, "OnEnable").m0, Start = Named(t, "Start").m0, Update = Named(t, "Update").m0,
				FixedUpdate = Named(t, "FixedUpdate").m0, LateUpdate = Named(t, "LateUpdate").m0, OnDisable = Named(t, "OnDisable").m0, OnDestroy = Named(t, "OnDestroy").m0
			};
			cache[t] = m;
			return m;
		}
		static readonly Dictionary<MethodInfo, Func<object, object, object>> invokers = new Dictionary<MethodInfo, Func<object, object, object>>();
		public static Func<object, object, object> Invoker(MethodInfo m)
		{
			if (invokers.TryGetValue(m, out var f)) return f;
			var t = Expression.Parameter(typeof(object)); var a = Expression.Parameter(typeof(object));
			var ps = m.GetParameters();
			var args = ps.Length == 1 ? new Expression[] { Expression.Convert(a, ps[0].ParameterType) } : new Expression[0];
			Expression call = Expression.Call(Expression.Convert(t, m.DeclaringType), m, args);
			Expression body = m.ReturnType == typeof(void) ? Expression.Block(call, Expression.Constant(null)) : (Expression)Expression.Convert(call, typeof(object));
			return invokers[m] = Expression.Lambda<Func<object, object, object>>(body, t, a).Compile();
		}
		public static Pair Named(Type t, string name)
		{
			if (named.TryGetValue((t, name), out var p)) return p;
			p = new Pair();
			for (var k = t; k != null && k != typeof(Object); k = k.BaseType)
				foreach (var m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					var ps = m.GetParameters();
					if (ps.Length == 0 && p.m0 == null) p.m0 = m;
					else if (ps.Length == 1 && p.m1 == null) { p.m1 = m; p.p1 = ps[0].ParameterType; }
				}
			named[(t, name)] = p;
			return p;
		}
	}
}
