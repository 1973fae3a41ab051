using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Culls the targets by the camera's view and distance through a CullingGroup, one bounding
/// sphere per target. Subclasses give the distance bands and react in OnChange; this base shows
/// a target while it is visible and within the distance band, and hides it otherwise.
/// </summary>
public class CullingGroupSetting : MonoBehaviour
{
    public List<Transform> targets = new List<Transform>();

    // Index of the farthest band (GetBoundingDistances) in which a visible target still counts
    // as shown: 3 is within 30 with the default bands.
    public int distance = 3;

    public float radius = 1f;

    public Camera targetCamera;

    CullingGroup group;
    BoundingSphere[] spheres = new BoundingSphere[0];

    /// <summary>
    /// Creates the group for this camera; ApplyBound then hands it the targets.
    /// </summary>
    public void Init(Camera camera)
    {
        targetCamera = camera;
        if (group == null)
        {
            group = new CullingGroup();
            group.onStateChanged = OnChange;
        }
        group.targetCamera = camera;
        if (camera != null)
        {
            group.SetDistanceReferencePoint(camera.transform);
        }
        group.SetBoundingDistances(GetBoundingDistances());
    }

    /// <summary>
    /// Gives the group one sphere per target; call again after targets change.
    /// </summary>
    public virtual void ApplyBound()
    {
        if (group == null)
        {
            Init(targetCamera != null ? targetCamera : Camera.main);
        }
        spheres = new BoundingSphere[targets.Count];
        UpdateSpheres();
        group.SetBoundingSpheres(spheres);
        group.SetBoundingSphereCount(spheres.Length);
    }

    protected virtual float[] GetBoundingDistances()
    {
        return new float[] { 1f, 5f, 10f, 30f, 100f };
    }

    public virtual void OnChange(CullingGroupEvent ev)
    {
        if (targets[ev.index] != null)
        {
            targets[ev.index].gameObject.SetActive(ev.isVisible && ev.currentDistance <= distance);
        }
    }

    void UpdateSpheres()
    {
        for (int i = 0; i < spheres.Length && i < targets.Count; i++)
        {
            if (targets[i] != null)
            {
                spheres[i] = new BoundingSphere(targets[i].position, radius);
            }
        }
    }

    // The spheres follow the moving targets.
    void LateUpdate()
    {
        UpdateSpheres();
    }

    void OnDestroy()
    {
        if (group != null)
        {
            group.Dispose();
            group = null;
        }
    }
}
