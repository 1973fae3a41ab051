/*
 * Holds the YES, NO or ENTER role that Alert reads on click.
 */
using UnityEngine;

public class AlertButton : MonoBehaviour {
    public Alert.BUTTON_TYPE type;

    void Start () {
    }
	
	void Update () {
    }
}
