/*
 * Result-screen variant with no state watching: it can start at hidePos and, with autoStart, shows
 * at showPos[0].
 */
using UnityEngine;
using UniRx;
using DG.Tweening;

/// <summary>
/// 結果画面に遷移した時のアクションクラス
/// </summary>
public class StateChangeActionResult : StateChangeActionCore {

  //----- method -----
  void Start () {

		if(isStartHide)
		{
			this.transform.localPosition = hidePos;
		}

		if(autoStart)
		{
			Show(0);
		}
	}
	
}
