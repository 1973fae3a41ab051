// Stand-in for UnityEngine's Transform and RectTransform: parent/child hierarchy with really composed world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform par;
		internal readonly List<Transform> kids = new List<Transform>();

		internal Transform() { }

		public Transform parent { get { return par; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == this || (object)p == par) return;
			if ((object)p != null && p.IsChildOf(this)) { Debug.LogError("Cannot parent " + name + " under its own child"); return; }
			Vector3 wp = position, wsc = lossyScale; Quaternion wr = rotation;
			if ((object)par != null) par.kids.Remove(this);
			par = p;
			if ((object)p != null) { p.kids.Add(this); go.SetTree(p.go.sceneData, p.go.prefab); }
			if (worldPositionStays) { position = wp; rotation = wr; ls = (object)par == null ? wsc : Div(wsc, par.lossyScale); }
			go.RefreshTree();
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return (object)par == null ? lp : par.TransformPoint(lp); }
			set { lp = (object)par == null ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)par == null ? lr : par.rotation * lr; }
			set { lr = (object)par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return (object)par == null ? ls : Vector3.Scale(par.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

		public Transform root { get { var t = this; while ((object)t.par != null) t = t.par; return t; } }
		public int childCount { get { return kids.Count; } }
		/// <summary>
		/// A bad index throws the list's ArgumentOutOfRangeException here, whereas Unity throws a
		/// UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return kids[index]; }
		public Transform Find(string n)
		{
			var cur = this;
			foreach (var part in n.Split('/'))
			{
				Transform next = null;
				foreach (var k in cur.kids) if (k.go.objName == part) { next = k; break; }
				if ((object)next == null) return null;
				cur = next;
			}
			return cur;
		}
		public Transform FindChild(string n) { return Find(n); }
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
		public bool IsChildOf(Transform p) { for (var t = this; (object)t != null; t = t.par) if ((object)t == p) return true; return false; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			var d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			p = lp + lr * Vector3.Scale(ls, p);
			return (object)par == null ? p : par.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if ((object)par != null) p = par.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(lr) * (p - lp), ls);
		}
		/// <summary>
		/// Unity's Transform also has InverseTransformDirection, TransformVector, Translate, Rotate
		/// and sibling-index methods; none exist in this stub.
		/// </summary>
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f); }
	}

	/// <summary>
	/// Empty here: Unity's RectTransform adds anchors, pivot, anchoredPosition, sizeDelta and rect,
	/// none of which this stub has.
	/// </summary>
	public sealed class RectTransform : Transform
	{
	}
}
