using UnityEngine;

/// <summary>
/// Sets the render size; the half size is used on slow devices (SaveData.isResolutionHalf).
/// </summary>
public class ScreenRate : SingletonMonoBehaviour<ScreenRate>
{
    public void ChangeSize(int width, int height)
    {
        // The game always runs full screen on the device.
        Screen.SetResolution(width, height, true);
    }
}
