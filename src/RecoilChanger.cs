/*
 * Flag component that says whether a hit should apply recoil.
 */
using UnityEngine;

public class RecoilChanger : MonoBehaviour {

	[Tooltip("ヒット時の反動を使用するか")]
	public bool useRecoil = true;
}
