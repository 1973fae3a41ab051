/*
 * A demo that orbits the main camera around the world origin, while a UI callback switches the
 * orbit and its check indicator on or off together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cat_Lite_Demo : MonoBehaviour {
    public Text camRotateCheck;
    bool camRotate = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (camRotate)
        {
            // This turns 40 degrees per second around the Y axis. For example, at 60 fps each
            // frame turns about 0.67 degrees.
            Camera.main.transform.RotateAround(Vector3.zero, Vector3.up, 40 * Time.deltaTime);
        }
    }

    public void CamRotate()
    {
        if (camRotate)
        {
            camRotate = false;
            camRotateCheck.gameObject.SetActive(false);
        }
        else
        {
            camRotate = true;
            camRotateCheck.gameObject.SetActive(true);
        }
    }
}
