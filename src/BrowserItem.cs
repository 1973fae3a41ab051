/*
 * Fills one shop row from its data once that data is assigned, and connects the buy button to the
 * owning scene. If the item is not yet purchased, the click goes through scene.BuyItem, and on
 * success the scene's modal window fades in. If the item state is 1, the click plays a rewarded
 * video ad instead. When that video finishes, ShopItemManager updates the item state and the
 * scene's listUpdate flag is raised so it can refresh its list.
 */
using UnityEngine;
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using Google2u;
using DG.Tweening;
using UnityEngine.Advertisements;

public class BrowserItem : MonoBehaviour {
	public ShopItemRow data;

	public UILabel title;
	public UILabel info;
	public UILabel info2;
	public UILabel price;
	public NguiButtonRx buyButton;
	public UILabel buttonLabel;
	public UISprite img;

	//スクロールビューを更新する用のスクリプト
	public BrowserScene scene;
	public string itemName;

    void Start () {
		// Data may be assigned after Start, so this waits for the first non-null value and fills
		// the labels exactly once.
		this.ObserveEveryValueChanged(x => data)
			.Where(x => x != null)
			.First()
			.Subscribe(x => {
				title.text = SingletonMonoBehaviour<TextManager>.Instance.GetItemTitleText(data._itemID);
				info.text = string.Format("{0}:{1}",SingletonMonoBehaviour<TextManager>.Instance.GetText(1),data._damage);
				info.text += "\n";
				info.text += string.Format("{0}:{1}",SingletonMonoBehaviour<TextManager>.Instance.GetText(54),data._techniqueMin);
				info.text += "\n";
				info.text += SingletonMonoBehaviour<TextManager>.Instance.GetItemInfoText(data._itemID);
				price.text = "＄" + data._price.ToString ();
				// Sprite names follow the item ID; for example, ID 5 gives item5.
				img.spriteName = string.Format("item{0}", data._itemID);
				itemName = title.text;
			}).AddTo(gameObject);


			//モーダル表示
		buyButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Where(x => this.data != null && this.scene != null)
			.Subscribe(x => {

				if(!this.scene.im.IsPurchased(data._itemID)){
					if(this.scene.BuyItem(this)){
						this.scene.modalWindow.SetActive(true);
						// Alpha is reset to 0 before the tween, so every opening fades in from
						// transparent over 0.4 s.
						this.scene.modalWindow.GetComponent<UIPanel>().alpha = 0;
						DOTween.To(() => this.scene.modalWindow.GetComponent<UIPanel>().alpha,
							(float alpha) => { this.scene.modalWindow.GetComponent<UIPanel>().alpha = alpha;}
						,1,0.4f);
					}
				}else if(this.scene.im.GetItemState(data._itemID) == 1){
					if(Advertisement.IsReady()){
						ShowOptions ops = new ShowOptions{resultCallback = this.MoviePlayComplate};
						Advertisement.Show("rewardedVideo",ops);
					}
				}

		}).AddTo(gameObject);
	}

	public void MoviePlayComplate(ShowResult result){

		switch(result){

			case ShowResult.Failed:
				Debug.LogError("広告が表示されなかった");
				break;

			case ShowResult.Skipped:
				Debug.Log("スキップされました");
				break;

			case ShowResult.Finished:
				Debug.Log("動画再生完了");
				SingletonMonoBehaviour<ShopItemManager>.Instance.SetItemState(this.data._itemID);
                this.scene.listUpdate = true;
				break;
		}
	}
}
