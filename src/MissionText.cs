/*
 * Shows a message over a dimmed background: ShowText sets the text and plays its animation, and
 * when the animation ends the background fades out and messageComplate emits the shown text.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using TextFx;
using UnityEngine.SceneManagement;

public class MissionText : SingletonMonoBehaviour<MissionText>
{

	public TextFxUGUI text;
	public UnityEngine.UI.Image bgimg;
	public Subject<string> messageComplate = new Subject<string>();

	void Start ()
	{
		// A zero duration hides the background at once.
		bgimg.CrossFadeAlpha(0f, 0f, false);
	}

	public void ShowText (string value)
	{
		bgimg.CrossFadeAlpha(0.6f, 0f, true);
		text.SetText(value);
		text.AnimationManager.PlayAnimation(TextEffectComplate);
	}

	public void TextEffectComplate ()
	{
		bgimg.CrossFadeAlpha(0f, 0.5f, true);
		messageComplate.OnNext(text.text);
	}


}
