/*
 * On the first trigger entry by an object whose tag is among the melee manager's hit-damage tags,
 * sends that object SetFleeTarget with this transform, then removes this component.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class FleeSetItem : MonoBehaviour {

    public vMeleeManager vmm;

    void Start()
    {
        this.OnTriggerEnterAsObservable()
        .Where(x => vmm.hitProperties.hitDamageTags.Any(t => t == x.gameObject.tag))
        .Take(1)
        .Subscribe(x =>
        {
            x.gameObject.transform.SendMessage("SetFleeTarget", gameObject.transform, SendMessageOptions.DontRequireReceiver);
            Destroy(this);
        }).AddTo(gameObject);
    }
}
