// Stand-in for Slate's action clips, clip parameters and inspector attributes: a clip knows its group's actor, its time window and blend weights.
using System;
using UnityEngine;

namespace Slate
{
	public enum TransformSpace { WorldSpace, CutsceneSpace, ActorSpace }

	[Serializable]
	public struct PositionParameter
	{
		public Vector3 value;
		public TransformSpace space;
		public Transform transform;
		public bool useAnimation;
	}

	[Serializable]
	public struct TransformationParameter
	{
		public Vector3 position;
		public Vector3 rotation;
		public TransformSpace space;
		public Transform transform;
		public bool useAnimation;
	}

	public abstract class ActionClip : MonoBehaviour
	{
		public float startTime;
		public CutsceneGroup parent;
		internal bool entered;

		public virtual float length { get; set; }
		public virtual float blendIn { get; set; }
		public virtual float blendOut { get; set; }
		public virtual string info { get { return GetType().Name; } }

		protected internal virtual void OnCreate() { }
		protected internal virtual void OnAfterValidate() { }
		protected internal virtual void OnEnter() { }
		protected internal virtual void OnUpdate(float time) { }
		protected internal virtual void OnExit() { }

		protected float GetClipWeight(float time)
		{
			float w = 1f;
			if (blendIn > 0f && time < blendIn) w = time / blendIn;
			if (blendOut > 0f && time > length - blendOut) w = Mathf.Min(w, (length - time) / blendOut);
			return Mathf.Clamp01(w);
		}

		/// <summary>
		/// The body is empty, so the parameter stays as it is; in Slate this switches the named
		/// animatable parameter on or off.
		/// </summary>
		protected void SetParameterEnabled(string parameterName, bool enabled) { }

		protected Vector3 TransformPoint(Vector3 point, TransformSpace space)
		{
			var t = SpaceTransform(space);
			return t != null ? t.TransformPoint(point) : point;
		}

		protected Vector3 InverseTransformPoint(Vector3 point, TransformSpace space)
		{
			var t = SpaceTransform(space);
			return t != null ? t.InverseTransformPoint(point) : point;
		}

		Transform SpaceTransform(TransformSpace space)
		{
			if (space == TransformSpace.ActorSpace) return parent != null && parent.actor != null ? parent.actor.transform : null;
			if (space == TransformSpace.CutsceneSpace) { var c = GetComponentInParent<Cutscene>(); return c != null ? c.transform : null; }
			return null;
		}
	}

	public abstract class ActorActionClip<T> : ActionClip where T : Component
	{
		public T actor { get { return parent != null && parent.actor != null ? parent.actor.GetComponent<T>() : null; } }
		public bool isValid { get { return actor != null; } }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CategoryAttribute : Attribute { public CategoryAttribute(string category) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class DescriptionAttribute : Attribute { public DescriptionAttribute(string description) { } }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class AnimatableParameterAttribute : Attribute
	{
		public float? min, max;
		public string link;
		public AnimatableParameterAttribute() { }
		public AnimatableParameterAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class PositionHandleAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class ShowTrajectoryAttribute : Attribute { }
}
