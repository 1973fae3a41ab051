/*
 * Shows and hides the play screen's action buttons by watching player and HUD state through UniRx
 * subscriptions that Start sets up. Awake hides the equip, throw and action buttons before any
 * watch runs. The watches then switch buttons from the equip and interact label visibility, the
 * held right-hand melee weapon and the player's isActionHag flag. Each time ps.dcam.deadStream
 * emits, the controls, HUD sliders and weapon setting button are hidden. SetUnlockSkill turns the
 * parry, roll and throw buttons on.
 */
using UnityEngine;
using Invector.CharacterController;
using UniRx;
using System;
using DG.Tweening;

/// <summary>
/// プレイページ固有の制御をしているクラス。
/// </summary>
public class ButtonViewChangeParams : MonoBehaviour {

  //----- params -----

  public TSaveDataManager save;

	public UILabel equipText;
	public UILabel interactableText;
	public UILabel timeText;
	public PlayerScene ps;
	public GameObject moveController;

	public GameObject equipRightButton;

	//投げ
	public GameObject thorowButton;
	//回避
	public GameObject rollButton;
	//パリィ
	public GameObject parryButton;
	//防御
	public GameObject defenseButton;
	//ダッシュ
	public GameObject sprintButton;
	//ジャンプ
	public GameObject jumpButton;
	public GameObject actionButton;
	public GameObject attckButton;
	//人質投下
	public GameObject hagDropButton;
	//視点操作
	public GameObject lookButton;
	//SNS
	public GameObject snsButton;
	//視点設定
	public GameObject viewSettingButton;

	public GameObject buttons;

	public vHUDController hud;
	public UILabel missionInfo;

  /// <summary>
  /// 武器選択ボタン
  /// </summary>
  public GameObject weaponSettingButton;

  //----- method -----

  void Awake()
	{
		equipRightButton.SetActive(false);
		thorowButton.SetActive(false);
		actionButton.SetActive(false);
	}

	void Start () {
    save = SingletonMonoBehaviour<TSaveDataManager>.Instance;

		// ThrottleFrame(5) reacts only after the value has held for five frames, so a brief
		// flicker of the label does not toggle the button.
		this.ObserveEveryValueChanged(x => equipText.enabled)
			.ThrottleFrame(5)
			.Subscribe(x => {
				// The equip button is hidden only when the label is off and no right-hand weapon
				// is held, so holding a weapon keeps it visible.
				if(x == false && ps.playerVmm.currentMeleeWeaponRA == null)
				{
					equipRightButton.SetActive(false);
				}
				else
				{
					equipRightButton.SetActive(true);
				}
			})
			.AddTo(gameObject);

		this.ObserveEveryValueChanged(x => ps.playerVmm.currentMeleeWeaponRA)
			.Subscribe(x => {
				if(x == null)
				{
					thorowButton.SetActive(false);
				}
				else
				{
					// A held weapon shows the throw button only when it is flagged isThrowItem.
					thorowButton.SetActive(ps.playerVmm.currentMeleeWeaponRA.isThrowItem);
				}
			})
			.AddTo(gameObject);

		this.ObserveEveryValueChanged(x => ps.playerVmm.currentMeleeWeaponRA)
			.Subscribe(x => {
				if(x == null)
				{
					// With empty hands rolling is always offered; with a weapon it follows that
					// weapon's isRolling flag.
					rollButton.SetActive(true);
				}
				else
				{
					rollButton.SetActive(ps.playerVmm.currentMeleeWeaponRA.isRolling);
				}
			})
			.AddTo(gameObject);

		this.ObserveEveryValueChanged(x => interactableText.enabled)
			.ThrottleFrame(5)
			.Subscribe(x => {
				if(x == false)
				{
					actionButton.SetActive(false);
				}
				else
				{
					actionButton.SetActive(true);
				}
			})
			.AddTo(gameObject);

		// Carrying swaps the attack button for the drop button, and releasing swaps them back, so
		// only one of the two is ever shown by this watch.
		this.ObserveEveryValueChanged(x => SingletonMonoBehaviour<ObjectManager>.Instance.player.isActionHag)
			.ThrottleFrame(5)
			.Subscribe(x => {
				if(x == true)
				{
					attckButton.SetActive(false);
					hagDropButton.SetActive(true);
				}
				else
				{
					attckButton.SetActive(true);
					hagDropButton.SetActive(false);
				}
			})
			.AddTo(gameObject);
		
		// This runs without throttling, hiding everything in the same frame the stream emits.
		ps.dcam.deadStream.Subscribe(x => {
			buttons.SetActive(false);
			equipText.enabled = false;
			moveController.SetActive(false);

			equipRightButton.SetActive(false);
			thorowButton.SetActive(false);
			rollButton.SetActive(false);
			parryButton.SetActive(false);
			defenseButton.SetActive(false);
			sprintButton.SetActive(false);
			jumpButton.SetActive(false);
			actionButton.SetActive(false);
			lookButton.SetActive(false);
			attckButton.SetActive(false);
			viewSettingButton.SetActive(false);

			hud.healthSlider.gameObject.SetActive(false);
			hud.staminaSlider.gameObject.SetActive(false);

			weaponSettingButton.SetActive(false);


		});

	}

	/// <summary>
	/// All three buttons are switched on without looking at the save data; the weapon watches set
	/// throw and roll again only when the held weapon next changes.
	/// </summary>
	public void SetUnlockSkill()
	{
		var data = save.data;
	
		parryButton.SetActive(true);

		rollButton.SetActive(true);

		thorowButton.SetActive(true);
	}
}
