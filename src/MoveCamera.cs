using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The camera pivot that stays on the player and turns with the camera stick ("Mouse X"/"Mouse Y"),
/// reversed per the saved settings. inputEnable is turned off while a menu is open.
/// </summary>
public class MoveCamera : MonoBehaviour
{
    public Transform target;
    public bool inputEnable = true;

    public float rotateSpeed = 120f;
    public float minAngleX = -40f;
    public float maxAngleX = 70f;

    float reverseX = 1f;
    float reverseY = 1f;
    float angleX;
    float angleY;

    void Start()
    {
        // Euler angles come as 0..360; the pitch is clamped around 0.
        angleX = Mathf.DeltaAngle(0f, transform.eulerAngles.x);
        angleY = transform.eulerAngles.y;
        UpdateInputSetting();
    }

    /// <summary>
    /// Reads the camera reversal from the save (called again after ViewSetting closes).
    /// </summary>
    public void UpdateInputSetting()
    {
        SaveData data = SingletonMonoBehaviour<TSaveDataManager>.Instance.data;
        reverseX = data.camXReversal ? -1f : 1f;
        reverseY = data.camYReversal ? -1f : 1f;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position;
        }
        if (!inputEnable)
        {
            return;
        }
        angleY += CrossPlatformInputManager.GetAxis("Mouse X") * reverseX * rotateSpeed * Time.deltaTime;
        angleX -= CrossPlatformInputManager.GetAxis("Mouse Y") * reverseY * rotateSpeed * Time.deltaTime;
        angleX = Mathf.Clamp(angleX, minAngleX, maxAngleX);
        transform.rotation = Quaternion.Euler(angleX, angleY, 0f);
    }
}
