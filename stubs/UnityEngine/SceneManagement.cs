// Stand-in for UnityEngine.SceneManagement (Unity 5.4 forms): scenes built by the builders the host registers with Engine.RegisterScene.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	internal sealed class SceneData { public string name; public int handle; public bool loaded; }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal SceneData d;
		internal Scene(SceneData d) { this.d = d; }
		public string name { get { return d?.name; } }
		public override bool Equals(object o) { return o is Scene s && s.d == d; }
		public override int GetHashCode() { return d != null ? d.handle : 0; }
	}

	public static class SceneManager
	{
		internal static readonly List<SceneData> loaded = new List<SceneData>();
		internal static SceneData active, ddol;
		static readonly List<Action> requests = new List<Action>();
		static readonly List<AsyncOperation> queue = new List<AsyncOperation>();
		static int handles;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;

		internal static SceneData DdolScene { get { return ddol ?? (ddol = new SceneData { name = "DontDestroyOnLoad", handle = --handles - 1000000, loaded = true }); } }

		public static int sceneCount { get { return loaded.Count; } }
		public static Scene GetSceneAt(int index) { return new Scene(loaded[index]); }
		public static Scene GetSceneByName(string name)
		{
			foreach (var s in loaded) if (s.name == name) return new Scene(s);
			return default(Scene);
		}

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { requests.Add(() => LoadNow(sceneName, mode)); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			op.run = () => LoadNow(sceneName, mode);
			queue.Add(op);
			return op;
		}
		public static bool UnloadScene(string sceneName) { return UnloadScene(GetSceneByName(sceneName)); }
		public static bool UnloadScene(Scene scene) { return Unload(scene.d); }

		internal static void FrameBoundary()
		{
			if (requests.Count > 0)
			{
				var list = requests.ToArray(); requests.Clear();
				foreach (var r in list) r();
			}
			if (queue.Count == 0) return;
			var op = queue[0];
			op.stage++;
			// Progress is fixed at 0.5 after the first frame boundary and 0.9 after the second,
			// where Unity reports the real loading progress.
			if (op.stage == 1) { op.prog = 0.5f; return; }
			op.prog = 0.9f;
			if (!op.allowSceneActivation) return;
			queue.RemoveAt(0);
			op.run();
			op.Finish();
		}

		internal static SceneData LoadNow(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (var g in Engine.objects.ToArray())
					if (!g.destroyed && !g.prefab && (object)g.tr.par == null && g.sceneData != ddol) Engine.DestroyNow(g);
				foreach (var s in loaded.ToArray()) Drop(s);
				Engine.Compact();
			}
			var d = new SceneData { name = name, handle = ++handles, loaded = true };
			loaded.Add(d);
			if (mode == LoadSceneMode.Single || active == null) active = d;
			Action build;
			// An unknown name logs the build-settings error but still adds an empty scene and
			// raises sceneLoaded, whereas Unity loads nothing.
			if (!Engine.sceneBuilders.TryGetValue(name ?? "", out build))
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			Engine.BeginBuild(d);
			try { build?.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { Engine.EndBuild(); }
			Engine.Output("[scene] loaded " + name);
			try { sceneLoaded?.Invoke(new Scene(d), mode); } catch (Exception e) { Debug.LogException(e); }
			return d;
		}

		static bool Unload(SceneData d)
		{
			if (d == null || !d.loaded || !loaded.Contains(d)) return false;
			foreach (var g in Engine.objects.ToArray())
				if (!g.destroyed && !g.prefab && (object)g.tr.par == null && g.sceneData == d) Engine.DestroyNow(g);
			Engine.Compact();
			Drop(d);
			return true;
		}
		static void Drop(SceneData d)
		{
			d.loaded = false;
			loaded.Remove(d);
			if (active == d) active = loaded.Count > 0 ? loaded[0] : null;
			Engine.Output("[scene] unloaded " + d.name);
			try { sceneUnloaded?.Invoke(new Scene(d)); } catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Reset()
		{
			loaded.Clear(); active = null; ddol = null; requests.Clear(); queue.Clear(); handles = 0;
			sceneLoaded = null; sceneUnloaded = null;
		}
	}
}
