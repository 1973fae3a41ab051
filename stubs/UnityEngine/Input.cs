// Stand-in for UnityEngine's Input and KeyCode: axes and buttons set by the host through Engine.SetAxis/PressButton.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Space = 32
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> pending = new HashSet<string>(), down = new HashSet<string>(), held = new HashSet<string>();

		internal static void NextFrame()
		{
			// GetButton is true only in the frame after PressButton, unlike Unity, where it stays
			// true while held.
			down = pending;
			held = new HashSet<string>(pending);
			pending = new HashSet<string>();
		}
		internal static void Reset() { axes.Clear(); pending = new HashSet<string>(); down = new HashSet<string>(); held = new HashSet<string>(); }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
	}
}
