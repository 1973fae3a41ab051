using UnityEngine;

/// <summary>
/// Optional child settings that ThrowItem reads at Start to override ragdoll activation and the
/// attack name.
/// </summary>
public class ThrowItemSetting : MonoBehaviour
{
	public bool activeRagdoll;
	public string customAttackName;
}
