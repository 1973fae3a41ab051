// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener: play state and time kept, no sound.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public int samples, channels = 1, frequency = 44100;
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
		public bool LoadAudioData() { return true; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused, started;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, spatialBlend, panStereo, minDistance = 1f, maxDistance = 500f, dopplerLevel = 1f, time;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause, ignoreListenerVolume, bypassEffects;
		public int priority = 128;
		public bool isPlaying { get { Begin(); return playing && !paused; } }
		void Begin() { if (!started) { started = true; if (playOnAwake && clip != null && enabled) Play(); } }
		public void Play() { started = true; if (clip == null) return; time = 0f; playing = true; paused = false; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip c) { started = true; }
		public void PlayOneShot(AudioClip c, float volumeScale) { started = true; }
		public void Stop() { started = true; playing = false; paused = false; time = 0f; }
		public void Pause() { if (playing) paused = true; }
		public void UnPause() { paused = false; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1f) { }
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
