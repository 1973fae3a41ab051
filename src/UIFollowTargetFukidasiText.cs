/*
 * Extends UIFollowTarget with a speech-bubble sprite and label. Every physics step they are shown
 * only while target is within hideDistance of player and inside the camera's horizontal view cone;
 * when visible, ViewUpdate is called. The object destroys itself five seconds after Start, and
 * DeleteItem removes it sooner.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

public class UIFollowTargetFukidasiText : UIFollowTarget {
	public UISprite fukidashi;
	public UILabel fukidashiText;
	public Transform player;
	//カメラの幅角度
	public float lineOfSightAngle = 90f;
	
	//表示を消去する距離
	public float hideDistance = 5f;

	
	
	public override void Start () {
		// The base Start runs first, before the subscriptions that read target and gameCamera.
		base.Start ();
		this.FixedUpdateAsObservable()
			.Where(x => target != null)
			.Subscribe(x => {
			//距離チェック
			var gettargetDistance = Math.Abs(Vector3.Distance(player.transform.position, target.transform.position));
			// Either test hides the bubble: with hideDistance 5, a target 6 units away stays
			// hidden even when it is in view.
			if (gettargetDistance > hideDistance || !LineOfSightCheck ()) {
				fukidashi.enabled = false;
				fukidashiText.enabled = false;
			} else {
				fukidashi.enabled = true;
				fukidashiText.enabled = true;
				ViewUpdate ();
			}
		}).AddTo(gameObject);
		//5秒後に削除
		Observable.Return(0).Delay(TimeSpan.FromSeconds(5)).First().Subscribe(x => {
			Destroy(gameObject);
		}).AddTo(gameObject);
	}
	
	//視界にターゲットがいるかどうかのチェック
	private bool LineOfSightCheck ()
	{
		//カメラの下側で判定
		var inSight = false;
		var cameraP = new Vector3 (gameCamera.transform.position.x,0,gameCamera.transform.position.z);
		// The view check uses the target's root position, while the distance check uses the target
		// itself.
		var targetP = new Vector3 (target.root.transform.position.x,0,target.root.transform.position.z);
		// Both positions and the camera's forward are flattened to y = 0, so only the horizontal
		// direction counts. With the default 90, targets within 45° of camera forward count.
		var angle = Vector3.Angle (targetP - cameraP, new Vector3 (gameCamera.transform.forward.x, 0, gameCamera.transform.forward.z));
		if (Mathf.Abs(angle) < lineOfSightAngle * 0.5f) {
			inSight = true;
		}
		return inSight;
	}

	public void DeleteItem (){
		Destroy(gameObject);
	}
}
