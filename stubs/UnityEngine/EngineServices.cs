// Stand-in for UnityEngine's Time (simulated), Debug (to Engine.Output), Resources (registered loaders), Application, Screen, QualitySettings, SystemInfo, Handheld and Gizmos.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, ChineseSimplified, ChineseTraditional, Unknown }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }

	public static class Time
	{
		internal static double tD, utD, fixedT, levelLoad;
		internal static float dt, udt, scale = 1f, fdt = 0.02f;
		internal static int frames;
		internal static bool inFixed;

		public static float time { get { return (float)(inFixed ? fixedT : tD); } }
		public static float deltaTime { get { return inFixed ? fdt : dt; } }
		public static float fixedDeltaTime { get { return fdt; } set { fdt = Math.Max(value, 0.0001f); } }
		public static float unscaledDeltaTime { get { return udt; } }
		public static float unscaledTime { get { return (float)utD; } }
		public static float realtimeSinceStartup { get { return (float)utD; } }
		public static float timeSinceLevelLoad { get { return (float)(tD - levelLoad); } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		public static int frameCount { get { return frames; } }

		internal static void Advance(float frame)
		{
			frames++;
			udt = frame; utD += frame;
			dt = frame * scale; tD += dt;
		}
		internal static void Reset() { tD = utD = fixedT = levelLoad = 0; dt = udt = 0f; scale = 1f; fdt = 0.02f; frames = 0; inFixed = false; }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		static string S(object m) { return m == null ? "Null" : m.ToString(); }
		public static void Log(object message) { Engine.Output(S(message)); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Engine.Output("[warning] " + S(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Engine.Output("[error] " + S(message)); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception)
		{
			var lines = new List<string>();
			foreach (var l in exception.ToString().Split('\n'))
				if (!l.Contains(" System.Reflection.") && !l.Contains(" UnityEngine.Engine.")) lines.Add(l.TrimEnd('\r'));
			Engine.Output("[error] " + string.Join("\n", lines));
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance) { return As(Load(path), systemTypeInstance); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static T[] LoadAll<T>(string path) where T : Object { var a = LoadAll(path, typeof(T)); var r = new T[a.Length]; for (int i = 0; i < r.Length; i++) r[i] = (T)a[i]; return r; }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var l = new List<Object>();
			string pre = string.IsNullOrEmpty(path) ? "" : path.TrimEnd('/') + "/";
			foreach (var k in new List<string>(Engine.resources.Keys))
				if (k == path || k.StartsWith(pre)) { var o = As(Load(k), systemTypeInstance); if ((object)o != null) l.Add(o); }
			return l.ToArray();
		}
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
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }
		public static string version { get { return "1.0.0"; } }
		public static string bundleIdentifier { get { return "com.example.schoolgame"; } }
		public static SystemLanguage systemLanguage
		{
			get { var v = Environment.GetEnvironmentVariable("GAME_LANGUAGE"); return !string.IsNullOrEmpty(v) && Enum.TryParse(v, true, out SystemLanguage l) ? l : SystemLanguage.English; }
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static void OpenURL(string url) { Engine.Output("[OpenURL] " + url); }
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 0); }
		public static void CaptureScreenshot(string filename, int superSize)
		{
			string p = Path.IsPathRooted(filename) ? filename : Path.Combine(Engine.DataPath, filename);
			var dir = Path.GetDirectoryName(p);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(p, Png);
		}
		public static void Quit()
		{
			if (Engine.QuitRequested) return;
			Engine.CallOnAll("OnApplicationQuit", null);
			Engine.QuitRequested = true;
			Engine.Output("[quit]");
		}
		internal static void Reset() { targetFrameRate = -1; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; } = true;
		public static float dpi { get { return 326f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void Reset() { width = 1280; height = 720; fullScreen = true; sleepTimeout = SleepTimeout.SystemSetting; orientation = ScreenOrientation.LandscapeLeft; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		internal static void Reset() { level = 2; vSyncCount = 1; antiAliasing = 0; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				const string key = "__deviceUniqueIdentifier";
				if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key, Guid.NewGuid().ToString("N"));
				return PlayerPrefs.GetString(key);
			}
		}
		public static string deviceModel { get { return "StandIn Phone"; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static int processorCount { get { return 4; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
