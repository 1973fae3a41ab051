/*
 * Holds a bullet prefab and a list of TrackingBullet components. CreateBullet first calls
 * DeleteBullets, then instantiates five prefab copies and appends each copy's TrackingBullet to
 * bulletList. Trigger contacts are filtered through CheckTag.
 */
using UnityEngine;
using UniRx.Triggers;
using UniRx;
using System.Collections.Generic;
using System;

public class TrackingBulletManager : MonoBehaviour {

	public GameObject bullet;

	public List<TrackingBullet> bulletList;

	public float targetCheckRange = 5f;


	void Start () {
		this.OnTriggerEnterAsObservable().Where(x => CheckTag(x) == true).Subscribe(x => {

		}).AddTo(gameObject);
	}

	public void CreateBullet() {
		DeleteBullets();
		for(int i = 0;i < 5;i++) {
			GameObject go = (GameObject)Instantiate(bullet);
			bulletList.Add(go.GetComponent<TrackingBullet>());
		}
	}

	public bool CheckTag(Collider target) {
		return false;
	}

	public void DeleteBullets() {
	}
}
