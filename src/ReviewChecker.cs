/*
 * Runs a star-rating dialog. Clicking a star button stores its id in reviewPoint, which redraws
 * the stars. Submit opens a store page for ratings of 3 or more and otherwise closes, and in both
 * cases it records hasReview and saves. Cancel closes without saving anything.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UniRx.Triggers;
using System;
using System.Linq;

public class ReviewChecker : MonoBehaviour {

	public NguiButtonRx[] buttonList;
	public int reviewPoint = 0;
	public NguiButtonRx submitButton;
	public NguiButtonRx canselButton;

	void Awake(){

		this.ObserveEveryValueChanged(x => reviewPoint).Subscribe(x => {
			ButtonViewUpdate(x);
		}).AddTo(gameObject);

		this.buttonList.ToList().ForEach(x => {
			x.OnButtonClickObservable.Where(button => button.state == NguiButtonRx.ButtonState.Click).
				Subscribe(button => {
					this.reviewPoint = button.id;
			}).AddTo(gameObject);
		});
		this.submitButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click).
				Subscribe(x => {
					if(reviewPoint >= 3){
						GotoReviewSite();
					}else{
						Close();
					}
					SingletonMonoBehaviour<TSaveDataManager>.Instance.data.hasReview = true;
					SingletonMonoBehaviour<TSaveDataManager>.Instance.Save();
			}).AddTo(gameObject);
		this.canselButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click).
			Subscribe(x => {
				Close();
			}).AddTo(gameObject);
	}

	//ボタンの色をクリックした数値で変更する
	public void ButtonViewUpdate(int value){
		// Stars up to and including index value are shown; for example, value 2 shows indexes 0 to
		// 2 and hides the rest.
		for(int i = 0 ; i < buttonList.Length;i++){
			Transform item = buttonList[i].transform.FindChild("Star");
			if( i > value ){
				item.gameObject.SetActive(false);
			}else{
				item.gameObject.SetActive(true);
			}
		}
	}
	//閉じる
	public void Close(){
		Debug.Log("キャンセル or 点数が低い");
		SceneManager.UnloadScene("Review");
	}
	public void GotoReviewSite(){
		// The page address is built from the bundle identifier and is opened only on the iPhone
		// player; the scene is unloaded afterwards on every platform.
		string appLink = string.Format("https://play.google.com/store/apps/details?id={0}", Application.bundleIdentifier);
		Debug.Log(appLink);
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			Application.OpenURL(appLink);
		}else if(Application.platform == RuntimePlatform.Android){
		}else{
			Debug.Log("レビューサイトへ");
		}
		SceneManager.UnloadScene("Review");
	}
}
