using UnityEngine;
using Google2u;
using UniRx;
using DG.Tweening;

/// <summary>
/// Empty MonoBehaviour; attaching it changes nothing.
/// </summary>
public class OnlineScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
