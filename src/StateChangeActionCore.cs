/*
 * Base for UI pieces that glide between positions: Show moves toward showPos[pos] after
 * delayTime[pos], Hide moves toward hidePos after hideDelayTime, both with critically damped
 * motion over moveTime seconds.
 */
using UnityEngine;
using UrMotion;
using UniRx;

/// <summary>
/// シーンが変わったときに発生するアクション基盤となるクラス
/// </summary>
public class StateChangeActionCore : MonoBehaviour {

  //----- params -----

  protected GameObject target;
	public Vector2[] showPos;
	public float[] delayTime;

	public Vector2 hidePos;
	public float hideDelayTime;
	public float moveTime = 0.5f;

	public bool isStartHide = true;

	public bool autoStart = false;

  //----- method -----

  void Start () 
	{
	}

	/// <summary>
	/// pos must be a valid index into both showPos and delayTime.
	/// </summary>
	public void Show(int pos)
	{
		gameObject.MotionP()
			.AimCriticalDampingAt(showPos[pos], moveTime)
			.StartDelay(delayTime[pos]);
	}

	public void Hide()
	{
		gameObject.MotionP()
			.AimCriticalDampingAt(hidePos, moveTime)
			.StartDelay(hideDelayTime);
	}
}
