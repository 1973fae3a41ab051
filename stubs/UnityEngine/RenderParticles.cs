// Stand-in for UnityEngine's ParticleSystem (Unity 5.4 form plus main/emission modules): plays, emits and counts particles over frames, draws nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

	[Serializable]
	public struct MinMaxCurve
	{
		public float constant, constantMin, constantMax, curveMultiplier;
		public MinMaxCurve(float c) { constant = constantMin = constantMax = c; curveMultiplier = 1f; }
		public float Evaluate(float t) { return constant; }
		public static implicit operator MinMaxCurve(float c) { return new MinMaxCurve(c); }
	}

	[Serializable]
	public struct MinMaxGradient
	{
		public Color color, colorMin, colorMax;
		public MinMaxGradient(Color c) { color = colorMin = colorMax = c; }
		public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient(c); }
	}

	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			readonly ParticleSystem p;
			internal MainModule(ParticleSystem p) { this.p = p; }
			public float duration { get { return p.duration; } set { p.duration = value; } }
			public bool loop { get { return p.loop; } set { p.loop = value; } }
			public bool playOnAwake { get { return p.playOnAwake; } set { p.playOnAwake = value; } }
			public MinMaxGradient startColor { get { return p.startColor; } set { p.startColor = value.color; } }
			public MinMaxCurve startSize { get { return p.startSize; } set { p.startSize = value.constant; } }
			public MinMaxCurve startLifetime { get { return p.startLifetime; } set { p.startLifetime = value.constant; } }
			public MinMaxCurve startSpeed { get { return p.startSpeed; } set { p.startSpeed = value.constant; } }
			public MinMaxCurve startDelay { get { return p.startDelay; } set { p.startDelay = value.constant; } }
			public float simulationSpeed { get { return p.playbackSpeed; } set { p.playbackSpeed = value; } }
			public int maxParticles { get { return p.maxParticles; } set { p.maxParticles = value; } }
			public ParticleSystemSimulationSpace simulationSpace { get { return p.simulationSpace; } set { p.simulationSpace = value; } }
		}
		public struct EmissionModule
		{
			readonly ParticleSystem p;
			internal EmissionModule(ParticleSystem p) { this.p = p; }
			public bool enabled { get { return p.emissionEnabled; } set { p.emissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return p.rate; } set { p.rate = value.constant; } }
			public MinMaxCurve rate { get { return p.rate; } set { p.rate = value.constant; } }
		}

		readonly List<float> deaths = new List<float>();
		bool playing, paused, started;
		float acc;
		public float duration = 5f, startSize = 1f, startLifetime = 5f, startSpeed = 5f, startDelay, playbackSpeed = 1f, startRotation, gravityModifier;
		public bool loop = true, playOnAwake = true;
		public Color startColor = Color.white;
		public int maxParticles = 1000;
		public ParticleSystemSimulationSpace simulationSpace;
		public float time;
		float rate = 10f;
		bool emissionEnabled = true;
		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public bool isPlaying { get { Begin(); return playing && !paused; } }
		public bool isPaused { get { return paused; } }
		public bool isStopped { get { Begin(); return !playing && !paused; } }
		public bool isEmitting { get { Begin(); return playing && !paused && (loop || time < duration); } }
		public int particleCount { get { return deaths.Count; } }
		void Begin() { if (!started) { started = true; if (playOnAwake && !playing) Play(false); } }
		IEnumerable<ParticleSystem> All(bool children) { if (children) return GetComponentsInChildren<ParticleSystem>(); return new[] { this }; }
		public void Play(bool withChildren = true) { foreach (ParticleSystem s in All(withChildren)) { s.started = true; if (!s.playing || s.paused) { if (!s.paused) s.time = 0f; s.playing = true; s.paused = false; } } }
		public void Stop(bool withChildren = true) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
		public void Stop(bool withChildren, ParticleSystemStopBehavior b) { foreach (ParticleSystem s in All(withChildren)) { s.started = true; s.playing = false; s.paused = false; s.time = 0f; if (b == ParticleSystemStopBehavior.StopEmittingAndClear) s.deaths.Clear(); } }
		public void Pause(bool withChildren = true) { foreach (ParticleSystem s in All(withChildren)) if (s.playing) s.paused = true; }
		public void Clear(bool withChildren = true) { foreach (ParticleSystem s in All(withChildren)) s.deaths.Clear(); }
		public bool IsAlive(bool withChildren = true) { foreach (ParticleSystem s in All(withChildren)) if (s.isPlaying || s.deaths.Count > 0) return true; return false; }
		public void Emit(int count) { for (int i = 0; i < count && deaths.Count < maxParticles; i++) deaths.Add(time + startLifetime); }
		public void Simulate(float t, bool withChildren = true, bool restart = true)
		{
			foreach (ParticleSystem s in All(withChildren)) { s.started = true; if (restart) { s.time = 0f; s.deaths.Clear(); } s.playing = true; s.Advance(t); s.paused = true; }
		}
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
