/*
 * Moves this object in step with the upgrade scene: on each change of scene.state it shows at the
 * position paired with a matching targetState entry, or hides when none matches.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;
using System.Linq;

/// <summary>
/// アップグレードページに遷移した時のアクションクラス
/// </summary>
public class StateChangeActionUpgrade : StateChangeActionCore {

  //----- params -----

  public UpgradeScene scene;
	public UpgradeScene.UpgradeState[] targetState;

  //----- method -----

  void Start () {
		//位置調整
		if(targetState.Length == 0)
		{
			Destroy(this);
			return;
		}

		// Resizing keeps the indexes passed to Show in range, but the replacement arrays are all
		// zero, discarding inspector values.
		if(showPos.Length != targetState.Length)
		{
			showPos = new Vector2[targetState.Length];
		}
		if(delayTime.Length != targetState.Length)
		{
			delayTime = new float[targetState.Length];
		}

		target = gameObject;

		if(isStartHide)
		{
			this.transform.localPosition = hidePos;
		}

		//設定を見る
		bool check = false;
		int cnt = 0;
		// cnt is the index of each entry; for targetState {A, B} and state A, Show(0) runs.
		this.ObserveEveryValueChanged(x => scene.state)
			.Subscribe(x => 
			{
				check = false;
				cnt = 0;

				targetState.ToList().ForEach(v => 
				{
					if(v == x)
					{
						Show(cnt);
						check = true;
					}
					cnt++;
				});

				if(!check)
				{
					Hide();
				}


			})
			.AddTo(gameObject);

	}
	
}
