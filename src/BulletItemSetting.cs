using UnityEngine;
using Invector;

/// <summary>
/// BulletItemSetting
/// 弾オブジェクト生成用設定クラス
/// </summary>
public class BulletItemSetting : MonoBehaviour {
	/// <summary>
	/// 生成する弾オブジェクト
	/// </summary>
	public GameObject bulletModel;
	/// <summary>
	/// 射出時に発射する力
	/// </summary>
	public float fowerdPower;
	/// <summary>
	/// 射出時に上方向へ上げる力
	/// </summary>
	public float upPower;
	/// <summary>
	/// 射出時に斜め方向へ上げる力
	/// </summary>
	public float horizonPower;
	/// <summary>
	/// 着弾時に生成される効果エフェクト
	/// </summary>
	public GameObject hitEffect;
	/// <summary>
	/// Rigidbodyによる弾オブジェクトの回転を止める
	/// </summary>
	public bool freezRotateion;
	/// <summary>
	/// 生成ポジション
	/// </summary>
	public Transform startPostion;
	/// <summary>
	/// 生成場所を指定する
	/// </summary>
	public bool useStartPostion;
	/// <summary>
	/// 生成元のチャイルドにする
	/// </summary>
	public bool setParent;
	/// <summary>
	/// 着弾時に消さず置いておくかどうかを決める
	/// </summary>
	public bool setFlee;
	/// <summary>
	/// 爆発による範囲ダメージを行うかどうか
	/// </summary>
	public bool isExplosive;
	/// <summary>
	/// 自爆ダメージを行うタグ設定
	/// </summary>
	public string[] hitTagName;
	/// <summary>
	/// 自爆ダメージの範囲を指定する
	/// </summary>
	public float exploadDamageRange;
	/// <summary>
	/// 射出位置にあるかどうか
	/// </summary>
	public bool bulletForceMode;
	/// <summary>
	/// 射出設定をONにするかどうか
	/// </summary>
	public bool setBullet = true;
	/// <summary>
	/// 着弾時に再生する音楽
	/// </summary>
	public string hitSoundName = string.Empty;
}
