using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The AIs around its owner, within its sphere. SimpleAI switches this object on for one frame
/// when hit; aiList is gathered when it turns on and kept by trigger enter/exit while on.
/// </summary>
public class AreaAIList : MonoBehaviour
{
    public float radius = 10f;

    public List<SimpleAI> aiList = new List<SimpleAI>();

    void OnEnable()
    {
        aiList.Clear();
        SphereCollider sphere = GetComponent<SphereCollider>();
        float r = sphere != null ? sphere.radius : radius;
        foreach (Collider col in Physics.OverlapSphere(transform.position, r))
        {
            Add(col);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        Add(col);
    }

    void OnTriggerExit(Collider col)
    {
        aiList.Remove(col.GetComponentInParent<SimpleAI>());
    }

    void Add(Collider col)
    {
        SimpleAI ai = col.GetComponentInParent<SimpleAI>();
        // The owner and the dead are not warned.
        if (ai != null && ai != GetComponentInParent<SimpleAI>() && ai.currentState != SimpleAI.STATE.DEAD && !aiList.Contains(ai))
        {
            aiList.Add(ai);
        }
    }
}
