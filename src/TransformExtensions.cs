using UnityEngine;

/// <summary>
/// Small Transform helpers.
/// </summary>
public static class TransformExtensions
{
    /// <summary>
    /// Turns the transform by angle degrees about its local Y axis.
    /// </summary>
    public static void AddLocalEulerAnglesY(this Transform transform, float angle)
    {
        Vector3 e = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(e.x, e.y + angle, e.z);
    }
}
