/*
 * Shows this button while the held right-hand weapon is a throw item and hides it when no weapon
 * is held.
 */
using UnityEngine;
using UniRx;

/// <summary>
/// 武器投擲ボタンUI制御クラス
/// </summary>
public class WeaponThrowButtonView : MonoBehaviour {

  //----- params -----

  /// <summary>
  /// プレイヤーシーン
  /// </summary>
  public PlayerScene ps;

  //----- method -----

  void Start () {
		this.ObserveEveryValueChanged(x => ps.playerVmm.currentMeleeWeaponRA)
			.Where(x => x == null || x.isThrowItem == true)
			.Subscribe(x => 
			{
				if(x == null)
				{
					this.gameObject.SetActive(false);
				}
				else
				{
					this.gameObject.SetActive(true);
				}
			})
			.AddTo(gameObject);
	}
}
