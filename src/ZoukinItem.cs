/*
 * When a Dirt-tagged collider leaves this trigger, sends it MissionClear with this object and then
 * destroys it.
 */
using UnityEngine;

public class ZoukinItem : MonoBehaviour {

	public void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "Dirt") {
			col.SendMessage("MissionClear", this.gameObject, SendMessageOptions.DontRequireReceiver);
			Destroy(col.gameObject);
		}
	}
}
