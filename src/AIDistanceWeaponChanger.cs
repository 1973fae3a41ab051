/*
 * Switches an AI's melee attack settings by the distance to its target. Awake finds the weapon
 * among the children and the AI motor among the parents. It then watches TargetDistance, and while
 * the AI is alive and has a target it passes each new distance to ChangeAtk. ChangeAtk copies one
 * matching DistanceWeapon entry onto the weapon, the AI and its melee manager.
 */
using Invector;
using UniRx;
using UnityEngine;
//UniRxによるAI武器変更機能
public class AIDistanceWeaponChanger : MonoBehaviour {
	v_AIMotor ai;

	vMeleeWeapon weapon;

	public DistanceWeapon[] data;

	void Awake () {
		weapon = gameObject.GetComponentInChildren<vMeleeWeapon> ();
		ai = gameObject.GetComponentInParent<v_AIMotor> ();
		this.ObserveEveryValueChanged (x => ai.TargetDistance) //実行中のAIとプレイヤーの距離を監視する
		.Where (x => ai.currentHealth > 0) //生存しているか？
		.Where (x => {
			return ai.CheckTarget () == true;
		}) //プレイヤーを攻撃目標にしているか？
		.Subscribe (x => {
			ChangeAtk (x);
		}).AddTo (gameObject); //オブジェクトが消滅したら処理終了
	}

	/// <summary>
	/// 武器変更.
	/// </summary>
	/// <param name="distance">Distance.</param>
	public void ChangeAtk (float distance) {
		foreach (var d in data) {
			// An entry whose atk_id is already active is skipped. Ranges include the minimum and
			// exclude the maximum, so with entries 0–3 and 3–8 a distance of 3 picks the second.
			if (weapon.ATK_ID != d.atk_id) {
				if (d.distanceMin <= distance && d.distanceMax > distance) {
					weapon.ATK_ID = d.atk_id;
					weapon.distanceToAttack = d.distanceToAttack;
					ai.chaseStopDistance = d.chaseStopDistance;
					ai.meleeManager.hitProperties.useRecoil = d.useRecoil;
					break;
				}
			}

		}

	}

}
/// <summary>
/// 武器切り替え
/// </summary>
[System.Serializable]
public class DistanceWeapon {
	public float distanceMin;

	public float distanceMax;

	public int atk_id;

	public float distanceToAttack = 1f;

	public float chaseStopDistance = 1f;

	public bool useRecoil = true;
}
