/*
 * Summons spawns summonsTarget and summonsEffect at the same point, forwardValue units ahead of
 * the given transform, with identity rotation.
 */
using UnityEngine;
using UniRx;

public class SummonsItem : MonoBehaviour {

	public GameObject summonsTarget;
	public GameObject summonsEffect;

	public bool autoDelete = true;

	public float forwardValue = 1.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	public void Summons( Transform t )
	{
		// With the default 1.5 and t at the origin facing +Z, both spawn at (0, 0, 1.5).
		GameObject go = Instantiate(summonsTarget, t.position+t.forward * forwardValue , Quaternion.identity) as GameObject;
		GameObject go2 = Instantiate(summonsEffect, t.position+t.forward * forwardValue , Quaternion.identity) as GameObject;
	}
}
