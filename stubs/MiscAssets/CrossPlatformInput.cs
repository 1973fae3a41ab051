// Stand-in for Unity Standard Assets' CrossPlatformInputManager: reads UnityEngine.Input, which the host drives.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return Input.GetAxis(name); }
		public static float GetAxisRaw(string name) { return Input.GetAxisRaw(name); }
		public static bool GetButton(string name) { return Input.GetButton(name); }
		public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
		public static bool GetButtonUp(string name) { return Input.GetButtonUp(name); }
	}
}
