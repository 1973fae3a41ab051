// Stand-in for UnityEngine's Time (simulated), Debug (to Engine.Output), Resources (registered loaders), Application, Screen, QualitySettings, SystemInfo, Handheld and Gizmos.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, ChineseSimplified, ChineseTraditional }

	public static class Time
	{
		internal static double tD, fixedT;
		internal static float dt, udt, scale = 1f, fdt = 0.02f;
		internal static int frames;
		internal static bool inFixed;

		public static float time { get { return (float)(inFixed ? fixedT : tD); } }
		public static float deltaTime { get { return inFixed ? fdt : dt; } }
		public static float fixedDeltaTime { get { return fdt; } set { fdt = Math.Max(value, 0.0001f); } }
		public static float unscaledDeltaTime { get { return udt; } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		public static int frameCount { get { return frames; } }

		internal static void Advance(float frame)
		{
			frames++;
			udt = frame;
			dt = frame * scale; tD += dt;
		}
		internal static void Reset() { tD = fixedT = 0; dt = udt = 0f; scale = 1f; fdt = 0.02f; frames = 0; inFixed = false; }
	}

	public static class Debug
	{
		static string S(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { Engine.Output(S(message)); }
		public static void LogWarning(object message) { Engine.Output("[warning] " + S(message)); }
		public static void LogError(object message) { Engine.Output("[error] " + S(message)); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception)
		{
			var lines = new List<string>();
			foreach (var l in exception.ToString().Split('\n'))
				if (!l.Contains(" System.Reflection.") && !l.Contains(" UnityEngine.Engine.")) lines.Add(l.TrimEnd('\r'));
			Engine.Output("[error] " + string.Join("\n", lines));
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance) { return As(Load(path), systemTypeInstance); }
		/// <summary>
		/// The returned operation is already finished and nothing is unloaded, while Unity's
		/// UnloadUnusedAssets completes later and frees assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
		static Object As(Object o, Type t)
		{
			if ((object)o == null || t.IsInstanceOfType(o)) return o;
			if (o is GameObject g && typeof(Component).IsAssignableFrom(t)) return g.GetComponent(t);
			return null;
		}
	}

	public static class Application
	{
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGP4DwQACfsD/fteaysAAAAASUVORK5CYII=");
		public static string persistentDataPath { get { return Engine.DataPath; } }
		public static string version { get { return "1.0.0"; } }
		public static string bundleIdentifier { get { return "com.example.schoolgame"; } }
		public static SystemLanguage systemLanguage
		{
			get { var v = Environment.GetEnvironmentVariable("GAME_LANGUAGE"); return !string.IsNullOrEmpty(v) && Enum.TryParse(v, true, out SystemLanguage l) ? l : SystemLanguage.English; }
		}
		/// <summary>
		/// Fixed at Android, so platform checks take their Android path here; Unity reports the
		/// platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static void OpenURL(string url) { Engine.Output("[OpenURL] " + url); }
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 0); }
		/// <summary>
		/// Writes the same fixed Png bytes whatever is on screen and ignores superSize, where Unity
		/// saves the rendered frame at the chosen scale.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string p = Path.IsPathRooted(filename) ? filename : Path.Combine(Engine.DataPath, filename);
			var dir = Path.GetDirectoryName(p);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(p, Png);
		}
		internal static void Reset() { targetFrameRate = -1; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
		internal static void Reset() { width = 1280; height = 720; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
		internal static void Reset() { vSyncCount = 1; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
