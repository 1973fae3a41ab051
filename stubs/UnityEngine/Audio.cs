// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener: play state and time kept, no sound.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples, frequency = 44100;
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused, started;
		public AudioClip clip;
		public float pitch = 1f, time;
		public bool loop, playOnAwake = true, ignoreListenerPause;
		/// <summary>
		/// Play-on-awake waits for the first Update here, whereas Unity starts the clip when the
		/// source is enabled.
		/// </summary>
		void Begin() { if (!started) { started = true; if (playOnAwake && clip != null && enabled) Play(); } }
		public void Play() { started = true; if (clip == null) return; time = 0f; playing = true; paused = false; }
		void Update()
		{
			Begin();
			if (!playing || paused || AudioListener.pause && !ignoreListenerPause) return;
			time += Time.deltaTime * Math.Abs(pitch);
			if (clip == null || time < clip.length) return;
			if (loop && clip.length > 0f) time %= clip.length; else { playing = false; time = 0f; }
		}
	}
}
