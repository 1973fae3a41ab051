// Stand-in for UnityEngine's CullingGroup (Unity 5.4): every frame each sphere's distance band from the reference point is worked out and changes are reported; every sphere counts as visible.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct BoundingSphere
	{
		public Vector3 position;
		public float radius;
		public BoundingSphere(Vector3 pos, float rad) { position = pos; radius = rad; }
	}

	/// <summary>
	/// Unity's event also reports previousDistance, wasVisible, hasBecomeVisible and
	/// hasBecomeInvisible; this stub carries only these three properties.
	/// </summary>
	public struct CullingGroupEvent
	{
		public int index { get; internal set; }
		public bool isVisible { get; internal set; }
		public int currentDistance { get; internal set; }
	}

	public class CullingGroup : IDisposable
	{
		public delegate void StateChanged(CullingGroupEvent sphere);
		class Runner : MonoBehaviour { void Update() { foreach (CullingGroup g in groups.ToArray()) g.Tick(); } }
		static readonly List<CullingGroup> groups = new List<CullingGroup>();
		static Runner runner;
		static CullingGroup() { Engine.OnReset += () => { groups.Clear(); runner = null; }; }

		BoundingSphere[] spheres = new BoundingSphere[0];
		int count;
		float[] distances = new float[0];
		int[] bands = new int[0];
		bool[] seen = new bool[0];
		Transform refTransform;
		Vector3 refPoint;
		/// <summary>
		/// Stored but never read here, whereas Unity tests the spheres against this camera to
		/// decide visibility.
		/// </summary>
		public Camera targetCamera;
		public StateChanged onStateChanged;
		public bool enabled = true;

		public CullingGroup()
		{
			groups.Add(this);
			if (runner == null)
			{
				GameObject g = new GameObject("CullingGroupRunner");
				g.hideFlags = HideFlags.HideAndDontSave;
				Object.DontDestroyOnLoad(g);
				runner = g.AddComponent<Runner>();
			}
		}
		public void Dispose() { groups.Remove(this); onStateChanged = null; spheres = new BoundingSphere[0]; count = 0; }
		public void SetBoundingSpheres(BoundingSphere[] array) { spheres = array ?? new BoundingSphere[0]; count = spheres.Length; Resize(); }
		public void SetBoundingSphereCount(int n) { count = Math.Max(0, Math.Min(n, spheres.Length)); Resize(); }
		public void SetBoundingDistances(float[] d) { distances = d ?? new float[0]; }
		public void SetDistanceReferencePoint(Transform t) { refTransform = t; }
		void Resize()
		{
			if (bands.Length < spheres.Length) { Array.Resize(ref bands, spheres.Length); Array.Resize(ref seen, spheres.Length); }
		}
		int Band(int i)
		{
			Vector3 r = refTransform != null ? refTransform.position : refPoint;
			float d = Math.Max(0f, Vector3.Distance(spheres[i].position, r) - spheres[i].radius);
			int b = 0;
			while (b < distances.Length && d >= distances[b]) b++;
			return b;
		}
		void Tick()
		{
			if (!enabled) return;
			for (int i = 0; i < count && i < spheres.Length; i++)
			{
				int b = Band(i);
				if (seen[i] && bands[i] == b) continue;
				CullingGroupEvent e = new CullingGroupEvent { index = i, isVisible = true, currentDistance = b };
				bands[i] = b; seen[i] = true;
				if (onStateChanged != null) onStateChanged(e);
			}
		}
	}
}
