/*
 * Sets target's sprite once at Awake: jaName for a Japanese system language, enName for any other.
 */
using UnityEngine;

public class LocalizeAtlasImg : MonoBehaviour {
    public UISprite target = null;
    public string jaName;
    public string enName;

    void Awake() {
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            target.spriteName = jaName;
        } else {
            target.spriteName = enName;
        }
    }

    void Update () {
	}
}
