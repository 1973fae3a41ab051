// Stand-in for uGUI (UnityEngine.UI Graphic, Text, Image and UnityEngine.Canvas): no rendering; CrossFadeAlpha fades the colour's alpha over frames.
using UnityEngine;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		private float mFrom, mTo, mDuration, mTime = -1f;
		private bool mUnscaled;

		/// <summary>
		/// uGUI tweens the CanvasRenderer alpha and leaves color untouched; this stub fades color.a
		/// instead.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			mFrom = color.a; mTo = alpha; mDuration = duration; mUnscaled = ignoreTimeScale; mTime = 0f;
			if (duration <= 0f) SetAlpha(alpha);
		}

		private void SetAlpha(float a)
		{
			Color c = color; c.a = a; color = c;
			if (a == mTo) mTime = -1f;
		}

		protected virtual void Update()
		{
			if (mTime < 0f) return;
			mTime += mUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
			SetAlpha(mTime >= mDuration ? mTo : Mathf.Lerp(mFrom, mTo, mTime / mDuration));
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Image : MaskableGraphic
	{
	}
}
