/*
 * Counts down item.timeValue seconds once SetTimer is called, then makes the item explode, clears
 * the v_AIController headress state if that controller is present, and removes itself. Targets
 * with neither a v_AIController nor a SimpleAI only get their name logged and no timer.
 */
using UnityEngine;
using Invector;
using UniRx;
using RootMotion.FinalIK;
using System;

public class HeaddressTimer : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}

	public void SetTimer(Animator targetAnim, GameObject target, HeaddressItem item)
    {
        var motor = target.GetComponent<v_AIController>();
        var simpleAI = target.GetComponent<SimpleAI>();
        if(motor == null && simpleAI == null)
        {
            Debug.Log(target.name);
            return;
        }
        if (motor)
        {
            motor.SetHeadressState(true);
        }

        Observable.Timer(TimeSpan.FromSeconds(item.timeValue)).First().
        Subscribe(x =>
        {
            item.Expload();
            if (motor)
            {
                motor.SetHeadressState(false);
            }
            Delete();
        }).AddTo(gameObject);
    }

    void Delete()
    {
        GameObject.Destroy(this);
    }
}
