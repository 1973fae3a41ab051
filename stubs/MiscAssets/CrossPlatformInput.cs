// Stand-in for Unity Standard Assets' CrossPlatformInputManager: reads UnityEngine.Input, which the host drives.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return Input.GetAxis(name); }
	}
}
