/*
 * One shop entry: a click plays its preview animation, then selects its row and opens the alert.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DarkTonic.MasterAudio;
public class ItemView : MonoBehaviour {

	public UILabel titleLabel;
	public UILabel priceLabel;
	public UILabel buyLabel;

	public NguiButtonRx button;
	public string clickActionName;
	public Animator playerAnim;
	public ItemShopScene shop;
	public Google2u.SkilListRow data;

	/// <summary>
	/// CreateButton fills these fields after Instantiate has run Awake; this works because the
	/// handler reads them only at click time.
	/// </summary>
	void Awake(){
		button.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Subscribe (x => {

				playerAnim.Play(clickActionName);
				shop.SelectItem(data);
				shop.ShowAlert(this);
			})			
			.AddTo(gameObject);
	}

}
