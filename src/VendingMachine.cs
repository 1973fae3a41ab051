using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// 自動販売機クラス
/// </summary>
public class VendingMachine : MonoBehaviour {
	/// <summary>
	/// 自販機から出力されるアイテムデータ
	/// </summary>
	public GameObject createItem;
	/// <summary>
	/// 出力返答
	/// </summary>
	public Transform createPostion;
	/// <summary>
	/// 商品出力時に再生する音
	/// </summary>
	public string soundName;

	/// <summary>
	/// 商品出力
	/// </summary>
	public void MakeItem () {
		// The item is spawned in world space at createPostion and is not parented to the machine.
		GameObject got = Instantiate (createItem);
		got.transform.position = createPostion.position;
		MasterAudio.PlaySound (soundName);

	}
}
