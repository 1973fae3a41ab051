/*
 * When the close button is clicked, fades the modal panel's alpha to 0 over 0.4 s and deactivates
 * the modal only after the tween completes, reversing the fade-in that BrowserItem starts.
 */
using UnityEngine;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using Google2u;
using DG.Tweening;

public class BrowserModalView : MonoBehaviour {

	public GameObject modal;
	public NguiButtonRx closeButton;


	private void Awake(){
	}
	void Start () {
		this.closeButton.OnButtonClickObservable
			.Where(x => x.state == NguiButtonRx.ButtonState.Click)
			.Subscribe(x => {
				DOTween.To(() => this.modal.GetComponent<UIPanel>().alpha,
					(float alpha) => { this.modal.GetComponent<UIPanel>().alpha = alpha;}
                ,0,0.4f).OnComplete(() => {
					this.modal.SetActive(false);
				});
		}).AddTo(gameObject);
	}

}
