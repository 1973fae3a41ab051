using UnityEngine;
using System;
using UniRx;

/// <summary>
/// NPCの制御クラス
/// </summary>
public class NPCUnit : MonoBehaviour {

  //----- params -----

  /// <summary>
  /// HP最大値
  /// </summary>
  public int lifeMax = 100;

  /// <summary>
  /// HP残量
  /// </summary>
  public int currentLife;

  /// <summary>
  /// NPC状態一覧
  /// </summary>
  public enum STATE : int
	{
		/// <summary>
		/// The explicit values matter if states are stored or compared as integers.
		/// </summary>
		IDLE = 0,
		RANDOM_WALK = 1,
		FLEE = 2,
		AUTO_TARGETMOVE = 3,
		POINT_MOVE = 4,
	}

  /// <summary>
  /// NPC状態
  /// </summary>
  public STATE state;

  //----- method -----

  void Awake()
  {
    currentLife = lifeMax;

		// Publish and Connect share a single per-frame source among all subscribers, until the NPC
		// is destroyed.
		var freamObserver = Observable.EveryUpdate().Publish();
		freamObserver.Connect().AddTo(gameObject);

		// The IDLE handler is empty, so it currently does nothing each frame.
		freamObserver
			.Where(x => state == STATE.IDLE)
			.Subscribe(x => 
			{

			})
			.AddTo(gameObject);
	}

	public void TakeDamage(Damage damage)
	{
		
	}



}
