using UniRx;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Empty component with no behaviour in its Start.
/// </summary>
public class FreeMissionSystem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
