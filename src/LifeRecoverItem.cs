/*
 * Holds only a recovery amount, value, for other code to read.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DarkTonic.MasterAudio;

public class LifeRecoverItem : MonoBehaviour {

	public float value;

}
