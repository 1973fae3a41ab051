// Stand-in for the TextFx asset (TextFxUGUI and its animation manager): no letter effects; an animation lasts animationDuration seconds of engine time, then its callback fires.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TextFx
{
	public class TextFxAnimationManager
	{
		internal readonly TextFxUGUI owner;
		private float mLeft = -1f;
		private Action mDone;

		internal TextFxAnimationManager(TextFxUGUI owner)
		{
			this.owner = owner;
		}

		public void PlayAnimation(Action animationCompleteCallback)
		{
			mLeft = owner.animationDuration;
			mDone = animationCompleteCallback;
		}

		internal void Tick(float dt)
		{
			if (mLeft < 0f) return;
			mLeft -= dt;
			if (mLeft > 0f) return;
			mLeft = -1f;
			Action done = mDone;
			mDone = null;
			if (done != null) done();
		}
	}

	public class TextFxUGUI : Text
	{
		public float animationDuration = 2f;
		private TextFxAnimationManager mManager;

		public TextFxAnimationManager AnimationManager
		{
			get
			{
				if (mManager == null || mManager.owner != this) mManager = new TextFxAnimationManager(this);
				return mManager;
			}
		}

		public void SetText(string value)
		{
			text = value;
		}

		protected override void Update()
		{
			base.Update();
			AnimationManager.Tick(Time.deltaTime);
		}
	}
}
