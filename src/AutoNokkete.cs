/*
 * Gathers enemy objects under target while the player's weapon is equipped and lets them go when
 * it is unequipped. A trigger hit whose root is tagged Enemy and has no vCharacter gets its
 * HagManager set gravity-free and parented under target, until target holds capacity children.
 * When isEquipped turns false, every child is detached.
 */
using Invector;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

/// <summary>
/// ノックダウン時の敵やStateによる飛ばされた敵(Hag)のリスト管理クラス
/// </summary>
public class AutoNokkete : MonoBehaviour {
	/// <summary>
	/// リストを作る場所を指定する 通常は自身を指定します
	/// </summary>
	public Transform target;
	/// <summary>
	/// 装備状態確認 WeaponSwingで監視できるeqippedを使用
	/// プレイヤーが武器を装備していないとリストを作れないようにするためにも確認
	/// </summary>
	public vCollectableMelee vcm;
	/// <summary>
	/// リストの最大数
	/// </summary>
	public int capacity = 10;

	void Start () {
		//オブジェクトに接触した時に
		this.OnTriggerEnterAsObservable ()
			//プレイヤーが武器を持っていないと上手く行かない
			.Where(x => {
				return (vcm.isEquipped == true);
			})
			//リストに作れる子オブジェクトの最大数を超えないために作った
			//安全性を考えるなら配列の方が良かったのだが（（
			.Where(x => capacity > target.childCount)
			//衝突したのがTriggerじゃない所なのは保険的な処理 上手く行かなかったでいいのだけど
			.Where(x => {
				return (x.transform.root.tag == "Enemy");
			})
		//衝突したのがDeadかHagクラスが付いているObjectそれ以外ははじく
		.Subscribe(x => {
			Transform t = x.transform.root;
			vCharacter vc = t.GetComponent<vCharacter>();
			// Roots with a vCharacter are left alone; only roots with a HagManager below them are
			// taken.
			if(vc == null){
				HagManager hmr = t.GetComponentInChildren<HagManager>();
				if(hmr != null){
					hmr.NonGravitySet();
					hmr.root.transform.parent = target;
					hmr.ResetPostion(false);
				}
			}
		}).AddTo(gameObject);
		//武器がリスト化したオブジェクトを離した ket離しのケットか？あれ？
		this.ObserveEveryValueChanged (x => vcm.isEquipped) //vcmのequippedを監視
			.Where (x => !x) //equippedがfalseのタイミング このタイミングでリスト化したオブジェクトを解き放つ
			.Subscribe (x => {
			//while文でリスト化したオブジェクトが０になるまで繰り返す
			while (target.childCount > 0) {
				// Taking child 0 each pass works because clearing t's parent removes it, so the
				// count drops by one per loop.
				Transform t = target.GetChild (0); //リストの0通番を取得
				HagManager hm = t.GetComponentInChildren<HagManager> (); //Hagスクリプトを取得
				if (hm != null) {
					hm.NonGravityReset(); //重力設定を戻して
					hm.root.transform.parent = null; //ペアレントを消す
				}
				t.parent = null;
			}
		}).AddTo (gameObject); //オブジェクトが消滅したら処理終了
	}
}
