using UnityEngine;
using System.Linq;
using UniRx;
using System;
using Invector;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class MissionTarget : MonoBehaviour {

	private bool _isComplate;
	public bool isComplate { get { return _isComplate; } }


	public enum MissionClearType 
	{ 
		None, 
		Trigger, //当たればクリア
		Kill, //殺したらクリア
		ItemTrigger, //指定したItem当たればクリア
		Equipment, //装備したらクリア
		Destroy, //破壊したらクリア
		ItemTriggerMiss, //指定したItem取得したら失敗
		ExploadItem, //爆弾のライフが０になれば成功
		ChildAllDelete, //指定した親の子が全部いなくなればミッションクリア
	};

	public MissionClearType type;

	public int itemTriggerID;


	public vCharacter targetCharacter;
	public vCollectableMelee targetVCM;

	public ExploadItem targetExploadItem;


	public Transform childSurveillanceTarget; //子オブジェクトが０になる迄を監視

	void Start () {

		if (type == MissionClearType.Kill && targetCharacter == null)
		{
			Debug.LogError("[MissionTarget]targetCharacterが未設定です");
		}


		if (type == MissionClearType.Trigger || type == MissionClearType.ItemTrigger)
		{
			if (gameObject.GetComponent<Rigidbody>() == null)
			{
				var rd = gameObject.AddComponent<Rigidbody>();
				rd.isKinematic = true;
			}
		}


		if (type == MissionClearType.Kill && targetCharacter != null)
		{
			this.ObserveEveryValueChanged(x => targetCharacter.currentHealth)
				.Where(x=>x <= 0)
				.First()
				.Subscribe(x => {
					MissionClear(targetCharacter.gameObject);
				}).AddTo(this);
		}


		if (type == MissionClearType.Equipment)
		{
			this.ObserveEveryValueChanged(x => transform.parent)
				.Where(x=>transform.root != null)
				.Where(x => transform.root.tag == "Player")
				.First()
				.Subscribe(x => {
					MissionClear(transform.gameObject);

			}).AddTo(this.gameObject);
		}


		if (type == MissionClearType.ExploadItem && targetExploadItem != null)
		{
			this.ObserveEveryValueChanged(x => targetExploadItem.life)
				.Where(x=>x <= 0)
				.First()
				.Subscribe(x => {
					MissionClear(targetExploadItem.gameObject);
				}).AddTo(this.gameObject);
		}


		if (type == MissionClearType.ChildAllDelete && childSurveillanceTarget != null)
		{
			this.ObserveEveryValueChanged(x => childSurveillanceTarget.childCount)
				.Where(x=> x == 0)
				.First()
				.Subscribe(x => {
					MissionClear(childSurveillanceTarget.gameObject);
				}).AddTo(this.gameObject);
		}

	}


	public void OnTriggerEnter(Collider col)
	{

		if (isComplate)
			return;
		

		var mi =col.gameObject.GetComponent<MissionItem>();

		if (type == MissionClearType.ItemTrigger && mi != null && mi.itemID == itemTriggerID)
		{

			var wbmi = col.gameObject.GetComponent<WeaponMoveItem>();
			if (wbmi != null)
			{
				wbmi.ChangeIdleState();
			}

			var vCollectableMeleeSms = col.gameObject.GetComponent<vCollectableMelee>();
			if (vCollectableMeleeSms != null)
			{
				Destroy(vCollectableMeleeSms);
			}

			MissionClear(col.gameObject);
		}
		else if (type == MissionClearType.ItemTriggerMiss && mi != null && mi.itemID == itemTriggerID)
		{
			ObjectManager.Instance.player.currentHealth = 0;
		}
		else if (type == MissionClearType.Trigger && col.gameObject.tag == "Player")
		{
			MissionClear(col.gameObject);
		}
	}


	//クリア用
	public void MissionClear(GameObject target = null)
	{
		if (ObjectManager.Instance != null && target != null)
		{

			var instance = Instantiate(ObjectManager.Instance.missionEffect);
			instance.transform.parent = target.gameObject.transform;
			instance.transform.localPosition = Vector3.zero;
		}

		_isComplate = true;

		MissionJudge.Instance.ClearUpdate(this);

		if (targetVCM != null)
			Destroy(targetVCM);


		Destroy(this);
	}


	void OnDestroy()
	{
		if (type == MissionClearType.Destroy && !_isComplate)
		{
			_isComplate = true;

			if (MissionJudge.Instance != null) {
				MissionJudge.Instance.ClearUpdate(this);
			}
		}

	}

}
