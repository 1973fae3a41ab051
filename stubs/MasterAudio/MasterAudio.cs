// Stand-in for DarkTonic MasterAudio (no audio): playing a named sound prints "[sound] name".
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		public static void PlaySound(string sType, float volumePercentage = 1f)
		{
			if (!string.IsNullOrEmpty(sType)) Debug.Log("[sound] " + sType);
		}
	}
}
