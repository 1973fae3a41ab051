using UnityEngine;

/// <summary>
/// Carries no fields or behaviour of its own.
/// </summary>
public class TalkDataLangSet : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
