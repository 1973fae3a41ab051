// Stand-in for NGUI's tweens (UITweener, TweenAlpha): the factor runs over the engine's frames and onFinished fires at the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public static UITweener current;
	public float duration = 1f;
	public float delay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float tweenFactor;
	private float mDir = 1f;
	private float mWait;

	protected virtual void Awake()
	{
		mWait = delay;
	}

	protected void Update()
	{
		float dt = Time.unscaledDeltaTime;
		if (mWait > 0f) { mWait -= dt; return; }
		// The factor here is linear and plays once; NGUI's tweener also shapes it with an
		// animation curve and can loop or ping-pong.
		tweenFactor = Mathf.Clamp01(tweenFactor + (duration > 0f ? dt / duration : 1f) * mDir);
		Sample(tweenFactor);
		if (mDir > 0f ? tweenFactor < 1f : tweenFactor > 0f) return;
		enabled = false;
		UITweener prev = current;
		current = this;
		EventDelegate.Execute(onFinished);
		current = prev;
	}

	public void Play(bool forward)
	{
		mDir = forward ? 1f : -1f;
		mWait = delay;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	private UIRect mRect;

	public float value
	{
		get { UIRect r = Rect(); return r != null ? r.alpha : 1f; }
		set { UIRect r = Rect(); if (r != null) r.alpha = value; }
	}

	private UIRect Rect()
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		if (mRect == null) mRect = GetComponentInChildren<UIRect>();
		return mRect;
	}

	protected override void Sample(float factor)
	{
		value = Mathf.Lerp(from, to, factor);
	}
}
