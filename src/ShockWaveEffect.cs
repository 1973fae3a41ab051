/*
 * Holds only a reference to an effect object for other code to use.
 */
using UnityEngine;
using UniRx;

public class ShockWaveEffect : MonoBehaviour {

	public GameObject effect;

}
