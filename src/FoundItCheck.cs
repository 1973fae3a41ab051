using UnityEngine;
using System.Linq;
using System;
using UniRx;
using UniRx.Triggers;
using Invector;
#if UNITY_EDITOR
using UnityEditor;
#endif



/// <summary>
/// ターゲットを捉えたら
/// 
/// ストリーム<bool>配信
/// （基本サーチと、見つけた後も遠隔から攻撃してくる場合、
/// 攻撃アクションにメッセージを送込む)
/// </summary>



public class FoundItCheck : MonoBehaviour {


	public v_AIController enemy;


	public Subject<bool> onFoundItStream = new Subject<bool>();

    void Start()
    {
		this.ObserveEveryValueChanged(x => enemy.GetTarget())
			.Where(x => x != null)
			.Where(x => x.tag == "Player")
			.First()
			.Subscribe(x => 
			{
				onFoundItStream.OnNext(true);
			}).AddTo(this.gameObject);
	}
}
