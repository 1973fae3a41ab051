/*
 * Writes one saved stat, chosen by type, into a UILabel at Start. If no label is set, it takes one
 * from the same object. If none exists, the component removes itself in Awake.
 */
using UnityEngine;

public class StatusParamText : MonoBehaviour {

	public UILabel label;

	public StatusType type;

	public enum StatusType : int
	{
		LV,
		LIFE,
		STAMINA,
		ATTACK,
		TECHNIQUE,
		POINT,
		TOTALKILL,
	}

	void Awake()
	{
		if( label == null ){
			label = gameObject.GetComponent<UILabel>();
		}
		if( label == null ){
			Destroy(this);
		}
	}


	// Use this for initialization
	void Start () {

		SaveData sd = TSaveDataManager.Instance.data;

		switch( type )
		{
		case StatusType.LV: label.text = sd.level.ToString(); break;
		case StatusType.LIFE: label.text = sd.lifeLv.ToString(); break;
		case StatusType.STAMINA: label.text = sd.staminaLv.ToString(); break;
		case StatusType.ATTACK: label.text = sd.attackLv.ToString(); break;
		case StatusType.TECHNIQUE: label.text = sd.techniqueLevel.ToString(); break;
		// POINT is the only value read from ParamManager rather than from the save data.
		case StatusType.POINT: label.text = ParamManager.Instance.GetNowPoint().ToString(); break;
		case StatusType.TOTALKILL: label.text = sd.totalKill.ToString(); break;
		}
	}
	
}
