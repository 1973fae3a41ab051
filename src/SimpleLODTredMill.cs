using UnityEngine;

/// <summary>
/// Script to enable a looping ground effect to use as a base for testing the LOD system in a controlled environment with respect to framerate and memory use
/// </summary>
public class SimpleLODTredMill : MonoBehaviour
{

  private Vector3 startPosition;
  
	// Use this for initialization
	void Start ()
  {
    startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
  {
    Vector3 position = transform.position;

    // Once the object is over 10 units behind the main camera on z, it snaps back. This script
    // never moves it otherwise.
    if (position.z < Camera.main.transform.position.z - 10)
    {
      transform.position = startPosition;
    }
	}
}
