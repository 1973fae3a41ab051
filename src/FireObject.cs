/*
 * Runs a fire that damages tagged colliders and burns out once its life is used up. Each physics
 * step, anything inside the trigger whose tag is in targetTags receives dmg through a TakeDamage
 * message. Only damage named "vsFire" lowers life. At zero the sphere collider is destroyed, which
 * ends contact damage; 1.5 seconds later the end effect spawns and the particles stop looping, and
 * the object is destroyed 3.5 seconds after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class FireObject : MonoBehaviour {
    public ParticleSystem[] list;
    public GameObject destroyEffect;
    public Damage dmg;
    public List<string> targetTags;
    public int life = 100;
    public SphereCollider spcol;
    void Start()
    {
        spcol = GetComponent<SphereCollider>();

        this.ObserveEveryValueChanged(x => life)
            .Where(x => x <= 0)
            .Delay(TimeSpan.FromSeconds(1.5f))
            .Do(x =>
            {
                if (destroyEffect != null)
                {
                    var effect = GameObject.Instantiate(destroyEffect);
                    // Placed at the fire's world position, whatever its parent.
                    effect.transform.position = this.gameObject.transform.position;
                }
                StopParticle();
            })
            .Delay(TimeSpan.FromSeconds(3.5f))
            .First()
            .Subscribe(x =>
            {
                GameObject.Destroy(gameObject);
            }).AddTo(gameObject);
    }
    public void StopParticle()
    {
        list.ToList().ForEach(x =>
        {
            x.loop = false;
        });
    }
    public void OnTriggerStay(Collider other) {
        // An object whose tag appears twice in targetTags gets damaged twice per step.
        for(int i = 0; i < targetTags.Count; i++) {
            if (other.tag == targetTags[i])
            {
                other.transform.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    public void TakeDamage(Damage dmg) {
        if (dmg.attackName != "vsFire") return;
        life -= dmg.value;
        if (life <= 0) {
            GameObject.Destroy(spcol);
        }
    }
}
