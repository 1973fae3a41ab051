/*
 * Runs a skill shop menu. Start wires the back button and creates buttons for skill rows 1 and 2
 * while those skills are not owned. Each button's ItemView reports clicks back here. A click calls
 * SelectItem, which stores targetItem, then ShowAlert, which loads the alert scene additively and
 * fills it in SetAlertEvent. The alert's OK button works only when the price can be paid; it pays,
 * unlocks the skill, removes the shop button and saves, while cancel just unloads the alert.
 */
using UnityEngine;
using UniRx;
using DG.Tweening;
using System.Linq;
using System;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
using Google2u;
//アイテムショップ1
public class ItemShopScene : GameCore
{
	//ItemIDごとに生成

	//画面遷移
	public MainMenuScene menuScene;

	//キャンセルボタン
	public NguiButtonRx backButton;

	//私ールキーキースキル表示
	public Animator animTarget;

	//スキルボタン
	public GameObject skilButtonPrefab;
	public UIGrid buttonArea;

	/// <summary>
	/// The same name is used to load and to unload the alert, so it must match the scene holding
	/// the UpgradeAlert object.
	/// </summary>
	public string alertSceneName = "UpgradeAlert";

	public SkilListRow targetItem;
	public enum ShopState{
		IDLE,
		CONFIRM,
		COMPLATE,
	}

	/// <summary>
	/// Goes to CONFIRM in SelectItem and back to IDLE in Cansel.
	/// </summary>
	public ShopState state;

  public string backSoundName;
  public string selectSoundName;
  public string canselSoundName;

  public string submitSoundName;

	// Use this for initialization
	void Start ()
	{
		//戻る
		backButton.OnButtonClickObservable
			.Where (x => x.state == NguiButtonRx.ButtonState.Click)
			.Subscribe (x => {
        MasterAudio.PlaySound(backSoundName);
				menuScene.ShowMenu ();
			})
			.AddTo(gameObject);


		// Only rows 1 and 2 can set viewItem to true, so an owned skill, and every other row, gets
		// no button.
		SkilList.Instance.Rows.ForEach (x => {
			bool viewItem = false;
			if (x._SkilID == 1 && !SingletonMonoBehaviour<TSaveDataManager>.Instance.data.skillRoll) {
				viewItem =true;
			} else if (x._SkilID == 2 && !SingletonMonoBehaviour<TSaveDataManager>.Instance.data.skillParry)	{
				viewItem = true;
			} else if (x._SkilID == 4 && !SingletonMonoBehaviour<TSaveDataManager>.Instance.data.skillItemThrow) {
				viewItem = false;
			}

			if(viewItem)
			{
				// Each new button is parented into the grid through AddChild.
				var view = CreateButton (x);
				buttonArea.AddChild (view);
			}
		});
	}

	/// <summary>
	/// Must run before ShowAlert, because SetAlertEvent and the OK handler read targetItem.
	/// </summary>
	public void SelectItem(SkilListRow itemData){
		targetItem = itemData;
		state = ItemShopScene.ShopState.CONFIRM;

    MasterAudio.PlaySound(selectSoundName);
	}

	/// <summary>
	/// Clears the selection through Cansel whatever IsBuy returns; the purchase itself happens in
	/// SetAlertEvent's OK handler.
	/// </summary>
	public void Buy(){
	
		if (SingletonMonoBehaviour<ParamManager>.Instance.IsBuy (targetItem._price)) {
		}
		Cansel ();
	}

	public void Cansel(){
		targetItem = null;
		state = ItemShopScene.ShopState.IDLE;
	}

	public void BuyCheck(){
	}

	/// <summary>
	/// Fills the new ItemView's labels from TextManager and gives it the animator, this shop and
	/// the row, which the view uses on click; the caller parents the returned transform.
	/// </summary>
	public  Transform CreateButton(  SkilListRow x )	{

		var button  = GameObject.Instantiate (skilButtonPrefab);

		var iv= button.GetComponent<ItemView> ();
		iv.clickActionName = x._anim_name;
		iv.titleLabel.text = SingletonMonoBehaviour<TextManager>.Instance.GetSkilTitleText (x);
		iv.priceLabel.text = SingletonMonoBehaviour<TextManager>.Instance.GetPriceText (x);
		iv.buyLabel.text = SingletonMonoBehaviour<TextManager>.Instance.GetSkilInfoText (x);

		iv.playerAnim = animTarget;
		iv.shop = this;
		iv.data = x;

		return button.transform;

	}

	public void SkilUnlock(){
	}

	/// <summary>
	/// Return starts the chain when it is subscribed; SetAlertEvent runs once the additive load
	/// completes, when the UpgradeAlert object exists.
	/// </summary>
	public void ShowAlert(ItemView iv){
		Observable.Return (0)
			.SelectMany (_ => SceneManager.LoadSceneAsync(alertSceneName, LoadSceneMode.Additive)
				.AsObservable ())
			.Do (x => {
				SetAlertEvent(iv);
			})
			.First ()
			.Subscribe (x => {
			})
			.AddTo(gameObject);
	}

	public void SetAlertEvent( ItemView iv){

		//UI表示関連
		//UpgradeAlert
		var ua = GameObject.Find ("UpgradeAlert").GetComponent<UpgradeAlert> ();
    // The label is built in three lines: the skill title in brackets, a TextManager line, then the
    // price.
    ua.label.text = "[" +SingletonMonoBehaviour<TextManager>.Instance.GetSkilTitleText (targetItem)+ "]";
    ua.label.text += "\n";
    ua.label.text += SingletonMonoBehaviour<TextManager> .Instance.GetText(17);
    ua.label.text += "\n";
    ua.label.text += SingletonMonoBehaviour<TextManager>.Instance.GetPriceText (targetItem);
    // When the price can't be paid, OK is disabled and gets no handler, so cancel is the only way
    // out.
    if (!SingletonMonoBehaviour<ParamManager>.Instance.IsBuy (targetItem._price)) {
      ua.okButton.ButtonEnabled (false);
    } else {
      // On OK, in order: pay, show a toast, unload the alert, unlock by skill ID (1 to 4; other
      // IDs unlock nothing), remove the shop button, then save. Both handlers are tied to the
      // alert object, so unloading its scene disposes them.
      ua.okButton.OnButtonClickObservable
        .Where (x => x.state == NguiButtonRx.ButtonState.Click)
        .First ()
        .Subscribe (x => {
            MasterAudio.PlaySound(submitSoundName);
            SingletonMonoBehaviour<ParamManager>.Instance.Buy(targetItem._price);
            SingletonMonoBehaviour<UIToasts>.Instance.AddToasts(SingletonMonoBehaviour<TextManager>.Instance.GetSkilTitleText(targetItem)+  SingletonMonoBehaviour<TextManager> .Instance.GetText(18));
            SceneManager.UnloadScene(alertSceneName);

            switch(targetItem._SkilID)
            {
              case 1:
              SingletonMonoBehaviour<ParamManager>.Instance.SkillUnlockRoll ();
              break;
              case 2:
                SingletonMonoBehaviour<ParamManager>.Instance.SkillUnlockParry ();
              break;
              case 3:
                SingletonMonoBehaviour<ParamManager>.Instance.SkillUnlockParryCounter ();
              break;
              case 4:
                SingletonMonoBehaviour<ParamManager>.Instance.SkillUnlockItemThrow ();
              break;
            }
            Destroy(iv.gameObject);
            SingletonMonoBehaviour<TSaveDataManager>.Instance.Save ();
        })
        .AddTo (ua.gameObject);
    }
      // Cancel only plays its sound and unloads the alert; targetItem and state stay as SelectItem
      // left them.
      ua.canselButton.OnButtonClickObservable
        .Where (x => x.state == NguiButtonRx.ButtonState.Click)
        .First ()
        .Subscribe (x => {
          MasterAudio.PlaySound(canselSoundName);
          SceneManager.UnloadScene (alertSceneName);
        })
        .AddTo (ua.gameObject);

	}
}
