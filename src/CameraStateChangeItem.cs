using UnityEngine;

/// <summary>
/// カメラStateを変化させるための当たり判定もどき
/// </summary>
public class CameraStateChangeItem : MonoBehaviour {
	/// <summary>
	/// Stete名
	/// </summary>
	public string stateName;
}
