/*
 * On Start, sets the health of the SimpleAI on this object to zero.
 */
using UnityEngine;
/// <summary>
/// 衝突したらAIを絶命させる処理
/// </summary>
public class AutoDeadAI : MonoBehaviour {

	public SimpleAI deadTarget;

	void Start () {
		this.deadTarget = this.GetComponent<SimpleAI> ();
		this.deadTarget.currentHealth = 0;
	}

	void Update () {
		
	}
}
