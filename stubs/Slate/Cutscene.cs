// Stand-in for Slate's Cutscene (no rendering or camera blending): plays on engine time, drives its groups' clips, and calls back once its length has passed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Slate
{
	[Serializable]
	public class Section
	{
		public string name;
		public float time;
	}

	[Serializable]
	public class CutsceneGroup
	{
		public GameObject actor;
		public List<ActionClip> clips = new List<ActionClip>();
	}

	[Serializable]
	public class CameraTrack
	{
		public Camera exitCameraOverride;
	}

	public class Cutscene : MonoBehaviour
	{
		public enum WrapMode { Once, Loop }

		public float length = 10f;
		public List<CutsceneGroup> groups = new List<CutsceneGroup>();
		public CameraTrack cameraTrack = new CameraTrack();
		public Section[] sections = new Section[0];
		public float currentTime;
		public bool isActive;
		float startTime;
		WrapMode wrapMode;
		Action onFinish;

		public Section[] GetSections() { return sections; }

		public float GetSectionLength(string name)
		{
			var s = Array.Find(sections, x => x.name == name);
			if (s == null) return 0f;
			float end = length;
			foreach (var o in sections) if (o.time > s.time && o.time < end) end = o.time;
			return end - s.time;
		}

		public void Play(Action callback) { PlayFrom(0f, WrapMode.Once, callback); }

		public void PlayFromSection(string name, WrapMode wrap, Action callback)
		{
			var s = Array.Find(sections, x => x.name == name);
			if (s == null) { Debug.LogWarning("Section " + name + " not found in cutscene " + gameObject.name); return; }
			PlayFrom(s.time, wrap, callback);
		}

		void PlayFrom(float time, WrapMode wrap, Action callback)
		{
			Stop();
			startTime = currentTime = time;
			wrapMode = wrap;
			onFinish = callback;
			isActive = true;
			Sample();
		}

		public void Stop()
		{
			if (!isActive) return;
			isActive = false;
			onFinish = null;
			ExitClips();
		}

		void Update()
		{
			if (!isActive) return;
			currentTime += Time.deltaTime;
			if (currentTime < length) { Sample(); return; }
			if (wrapMode == WrapMode.Loop) { currentTime = startTime; ExitClips(); Sample(); return; }
			currentTime = length;
			Sample();
			isActive = false;
			ExitClips();
			if (cameraTrack.exitCameraOverride != null) cameraTrack.exitCameraOverride.enabled = true;
			var cb = onFinish;
			onFinish = null;
			if (cb != null) cb();
		}

		void Sample()
		{
			foreach (var g in groups)
				foreach (var c in g.clips)
				{
					if (c == null) continue;
					c.parent = g;
					float local = currentTime - c.startTime;
					if (local >= 0f && local <= c.length)
					{
						if (!c.entered) { c.entered = true; c.OnEnter(); }
						c.OnUpdate(local);
					}
					else if (c.entered) { c.entered = false; c.OnExit(); }
				}
		}

		void ExitClips()
		{
			foreach (var g in groups)
				foreach (var c in g.clips)
					if (c != null && c.entered) { c.entered = false; c.OnExit(); }
		}
	}
}
