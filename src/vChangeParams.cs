using UnityEngine;

/// <summary>
/// Forwards tuning values to the player motor and restores the defaults held here; every method
/// assumes target is assigned.
/// </summary>
public class vChangeParams : MonoBehaviour
{

	//ThirdPersonController 코드에 추가한 변수들을 변경하기 위한 스크립트
	
	//플레이어
	public Invector.vThirdPersonMotor target;

	//기본 이동속도
	float defaultSpeed = 4.5f;

	//점프후 착지 애니메이션 발동거리
	float defaultStopMoveDistance = 0.3f;

	//점프 후 착지 애니메이션 발동높이
	float defaultStopHeight = 0.65f;

	/// <summary>
	/// Unity calls only Awake, never this lowercase name, so the null guard does not run on its
	/// own.
	/// </summary>
	void aWake()
	{
		if(target == null)
		{
			Destroy(this);
			return;
		}
	}

	//이동속도 증가
	public void ChangeSpeed(float value)
	{
		target.SetExtraMoveSpeed(value);
	}

	//이동속도 리셋
	public void ResetSpeed()
	{
		// Reset passes defaultSpeed, 4.5, to the same setter used for extra speed.
		target.SetExtraMoveSpeed( defaultSpeed );
	}

	//착지 애니메이션 발동거리 변경
	public void ChangeStopMoveDistance(float value)
	{
		target.stopMoveDistance = value;
	}

	//착지 애니메이션 발동거리 리셋
	public void ResetStopMoveDistance()
	{
		target.stopMoveDistance = defaultStopMoveDistance;
	}

	//착지 애니메이션 발동높이 변경
	public void ChangeStopMoveHeight(float value)
	{
		target.stopMoveHeight = value;
	}

	//착지 애니메이션 발동높이 리셋
	public void ResetStopMoveHeight()
	{
		target.stopMoveHeight = defaultStopHeight;
	}
	
}
