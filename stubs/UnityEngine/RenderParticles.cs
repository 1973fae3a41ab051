// Stand-in for UnityEngine's ParticleSystem (Unity 5.4 form plus main/emission modules): plays, emits and counts particles over frames, draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		readonly List<float> deaths = new List<float>();
		bool playing, paused, started;
		float acc;
		public float duration = 5f, startLifetime = 5f, playbackSpeed = 1f;
		public bool loop = true, playOnAwake = true;
		public int maxParticles = 1000;
		public float time;
		float rate = 10f;
		bool emissionEnabled = true;
		void Begin() { if (!started) { started = true; if (playOnAwake && !playing) Play(false); } }
		IEnumerable<ParticleSystem> All(bool children) { if (children) return GetComponentsInChildren<ParticleSystem>(); return new[] { this }; }
		public void Play(bool withChildren = true) { foreach (ParticleSystem s in All(withChildren)) { s.started = true; if (!s.playing || s.paused) { if (!s.paused) s.time = 0f; s.playing = true; s.paused = false; } } }
		/// <summary>
		/// Each particle is kept only as its death time, capped at maxParticles; no position,
		/// velocity, size or colour is stored as Unity stores them.
		/// </summary>
		public void Emit(int count) { for (int i = 0; i < count && deaths.Count < maxParticles; i++) deaths.Add(time + startLifetime); }
		void Advance(float dt)
		{
			if (!playing || paused || dt <= 0f) return;
			float end = time + dt;
			for (int i = deaths.Count - 1; i >= 0; i--) if (deaths[i] <= end) deaths.RemoveAt(i);
			if (emissionEnabled && (loop || time < duration)) { acc += rate * dt; int n = (int)acc; acc -= n; Emit(n); }
			time = end;
			if (!loop && time >= duration && deaths.Count == 0) { playing = false; time = 0f; }
			else if (loop && time >= duration) { time -= duration; for (int i = 0; i < deaths.Count; i++) deaths[i] -= duration; }
		}
		void Update() { Begin(); if (gameObject.activeInHierarchy) Advance(Time.deltaTime * playbackSpeed); }
	}
}
