/*
 * At Awake, fills the UILabel on this object with text for a Japanese system language, otherwise
 * with text_en.
 */
using UnityEngine;

public class NguiLabelLanguage : MonoBehaviour {
    public string text;
    public string text_en;
    private UILabel label;

	void Awake () {
        label = gameObject.GetComponent<UILabel>();
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            label.text = text;
        } else {
            label.text = text_en;
        }
    }
}
