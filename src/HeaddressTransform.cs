/*
 * Captures headressTransform's local position and Euler angles at Start for HeaddressItem to use
 * as the head offset.
 */
using UnityEngine;

public class HeaddressTransform : MonoBehaviour {

    public Transform headressTransform;

    public Vector3 pos;
    public Vector3 rot;

    // Use this for initialization
    void Start () {
        pos = headressTransform.localPosition;
        rot = headressTransform.localEulerAngles;
	}
}
