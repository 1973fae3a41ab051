/*
 * Inspector data read by TrapItem in Setup and on contact. It holds the trap kind, the limb pinned
 * during a throw, the effect prefab, the animation name, the delete delay and flag, the ragdoll
 * flag, the throw id, the blast radius and the sound name.
 */
using UnityEngine;

public class TrapItemSetting : MonoBehaviour {
	//仕掛け物タイプ
	public enum TrapType {
		THOROW = 0,	//投げる
		NOMAL = 1,	//接触でダメージを受ける
		EXPLOAD = 2,	//設置攻撃
	}

	//設置位置
	public enum SetPostion {
		NONE = 0,
		LEFT_FOOT = 1,
		LEFT_HAND = 2,
		RIGHT_FOOT = 3,
		RIGHT_HAND = 4,
	}

	//トラップタイプ
	public TrapType traptype;
	//敵を接触させる場合の設置位置
	//Impact時は参照されない
	public SetPostion targetPostion;
	//エフェクト
	public GameObject trapEffect;
	//使用するアニメーション名
	public string attackAnimName;
	//m攻撃が当たった時に消去する処理が必要な場合
	public float deleteTime;
	public bool activeRagdoll;

	//ThorowOutTarget呼び出し
	public bool isThorowAttack;
	public int throwID;

	public float exploadDamageRange;
	public bool autoDelete;

	public string soundName;
}
