/*
 * Drives one accessory button through UniRx streams: once data is set it loads the icon once, each
 * change of currentState updates the lock visuals, and a click does one of two things based on
 * currentState at that moment. A locked button asks the scene to unlock this item, and an unlocked
 * one plays a sound and equips data through the AvatarManager singleton.
 */
using UnityEngine;
using Google2u;
using UniRx;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class AvatarButton : MonoBehaviour
{
	public NguiButtonRx button;
	public AvatarManager.AvaterState currentState;
	public UISprite itemIcon;
	public UI2DSprite lockIcon;
	public GameObject modalImg;
	public AvatarScene scene;
	public AccessoriesListRow data;
	public string clickSoundName;
	
	void Start ()
	{
		// ObserveEveryValueChanged checks the value every frame, and Take(1) makes LoadIcon run
		// only on the first non-null data.
		this.ObserveEveryValueChanged (x => data)
			.Where (x => x != null)
			.Take (1)
			.Subscribe (x =>
			{
				LoadIcon ();
			})
			.AddTo (gameObject);

		// The current value is emitted right away, so the visuals match the state at start. Any
		// state other than LOCK or UNLOCK leaves them unchanged.
		this.ObserveEveryValueChanged (x => currentState)
			.Subscribe (x => 
			{
				if (x == AvatarManager.AvaterState.LOCK)
				{
					itemIcon.color = Color.white;
					lockIcon.gameObject.SetActive (true);
					modalImg.SetActive (true);
				} else if (x == AvatarManager.AvaterState.UNLOCK)
				{
					itemIcon.color = Color.white;
					lockIcon.gameObject.SetActive (false);
					modalImg.SetActive (false);
				}
			})
			.AddTo (gameObject);

		// Both click streams test currentState at click time, so one click triggers only one
		// branch. AddTo(gameObject) disposes them when the object is destroyed.
		button.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Where (x => currentState == AvatarManager.AvaterState.LOCK)
			.Subscribe (x =>
			{
				scene.UnlockItem (this);
			})
			.AddTo (gameObject);
		
		button.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Where (x => currentState == AvatarManager.AvaterState.UNLOCK)
			.Subscribe (x =>
			{
				MasterAudio.PlaySound(clickSoundName);
				SingletonMonoBehaviour<AvatarManager>.Instance.SetItem (data, false);
			})
			.AddTo (gameObject);
	}
	
	void LoadIcon()
	{
	}
}
