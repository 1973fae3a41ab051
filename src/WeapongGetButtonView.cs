using UnityEngine;
using UniRx;
using UnityEngine.UI;

/// <summary>
/// プレイヤーの武器獲得UI制御クラス
/// </summary>
public class WeapongGetButtonView : MonoBehaviour {

  //----- params -----

  /// <summary>
  /// ターゲット文章(武器名が出る)
  /// </summary>
  public Text targetText;

  //----- method -----

	void Start () {
		this.ObserveEveryValueChanged(x => targetText.enabled)
			.ThrottleFrame(5)
			.Subscribe(x => 
			{
				if(x == false)
				{
					this.gameObject.SetActive(false);
				}
				else
				{
					this.gameObject.SetActive(true);
				}
			})
			.AddTo(gameObject);
		// The button starts hidden and only appears after the text has stayed enabled for five
		// frames. It is hidden here, once the watch runs, since a hidden object never starts.
		this.gameObject.SetActive(false);
	}
}
