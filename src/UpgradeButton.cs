/*
 * A button carrying the upgrade state it selects when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;

public class UpgradeButton : NguiButtonRx
{
	public UpgradeScene.UpgradeState buttonType;
}
