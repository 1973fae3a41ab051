using UnityEngine;

/// <summary>
/// Pins the local position and rotation captured in Awake, undoing any change made earlier in the
/// same frame.
/// </summary>
public class FreezTransform : MonoBehaviour {
    public Vector3 defaultPostion;
    public Quaternion defaultRotation;
    // Use this for initialization
    void Awake () {
        defaultPostion = this.transform.localPosition;
        defaultRotation = this.transform.localRotation;
    }
	
	// Update is called once per frame
	public void Update () {
        // Changes made later in the frame, such as by LateUpdate or animation, are not undone
        // here.
        this.transform.localPosition = defaultPostion;
        this.transform.localRotation = defaultRotation;

    }
}
