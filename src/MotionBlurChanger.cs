/*
 * ShowBlur enables the motion blur effect only when SpecManager does not report a low-spec device.
 * HideBlur always disables it.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UniRx;
using UniRx.Triggers;

public class MotionBlurChanger : MonoBehaviour {

	public MotionBlur blur;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowBlur()
	{
		if ( !SingletonMonoBehaviour<SpecManager>.Instance.IsLowSpec() )
		{
			blur.enabled = true;
		}
	}

	public void HideBlur()
	{
		blur.enabled = false;
	}
}
