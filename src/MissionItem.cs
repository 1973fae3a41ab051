using UnityEngine;
using UniRx;

#if UNITY_EDITOR
using UnityEditor;
#endif


public class MissionItem : MonoBehaviour {

	public int itemID;
	public string itemName;

}
