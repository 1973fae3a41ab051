/*
 * Stores, per weapon object, the minimum technique level needed to equip it.
 */
using UnityEngine;

public class WeaponLvLimit : MonoBehaviour {
	[TooltipAttribute("これ以上のテクニックレベルがないと装備不可能")]
	public int techniqueMin;
}
