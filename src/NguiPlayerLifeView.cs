/*
 * Keeps an NGUI slider filled to the player's share of health, updated whenever currentHealth
 * changes.
 */
using UnityEngine;
using Invector.CharacterController;
using UniRx;
using System;

/// <summary>
/// プレイヤー生命力表示クラス
/// </summary>
public class NguiPlayerLifeView : MonoBehaviour {

  /// <summary>
  /// 生命力スライダー
  /// </summary>
	public UISlider lifeSlider;

  /// <summary>
  /// プレイヤーオブジェクト
  /// </summary>
	public vThirdPersonController player;

	void Start ()
	{
		this.ObserveEveryValueChanged(x => player.currentHealth)
			.Subscribe(x => 
			{
				// Dividing as float gives a 0-to-1 fill; for example 30 of 120 health gives 0.25.
				lifeSlider.value = player.currentHealth / (float)player.maxHealth;
			})
			.AddTo(gameObject);

	}

}
