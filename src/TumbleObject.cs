/*
 * On a trigger contact with an object whose tag equals any entry in tags, plays hitSoundName and
 * sends tumbleMethodName with vmw to that object. Receivers without that method are skipped
 * silently.
 */
using UnityEngine;
using UniRx.Triggers;
using System.Linq;
using UniRx;

public class TumbleObject : MonoBehaviour {

	public string[] tags;

	public string hitSoundName;

	public vMeleeWeapon vmw;

	public string tumbleMethodName = "Tumble";

	void Start() {
		this.OnTriggerEnterAsObservable().Where(x => tags.Any(t => t == x.gameObject.tag)).Subscribe (x => {
			DarkTonic.MasterAudio.MasterAudio.PlaySound(hitSoundName);
			x.gameObject.transform.SendMessage(tumbleMethodName, vmw, SendMessageOptions.DontRequireReceiver);
		}).AddTo (gameObject);

	}
}
