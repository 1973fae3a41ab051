/*
 * Makes the keeper catch the ball. The first object named trigger.targetName that enters while the
 * keeper can move and is alive is parented to hand, frozen and flagged isMiss, and two seconds
 * later the player's health is set to zero. Damage whose attackName differs from the trigger's
 * target name kills the keeper and plays its death animation, which blocks later catches.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UniRx;
using UniRx.Triggers;
using System.Linq;

public class KeeperAI : MonoBehaviour {

    public bool hasMove = true;

    public KeeperTrigger trigger;

    public float jumpPower = 1;
    public float duration = 1;
    public float delayTime = 0.2f;

    public Transform hand;
    public Animator anim;

    public bool isDead;
    public float moveValue;

    public bool isMiss = false;

    void Start()
    {
        this.OnTriggerEnterAsObservable()
            .Where(x => !isDead)
            .Where(x => hasMove)
            .Where(x => x.gameObject.name == trigger.targetName)
            .Take(1)
            .Subscribe(x =>
            {
                x.gameObject.transform.parent = hand;
                x.gameObject.transform.localPosition = Vector3.zero;
                x.gameObject.GetComponent<Rigidbody>().useGravity = false;
                x.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                isMiss = true;
                return;
            }).AddTo(gameObject);

        // Take(1) means the player's health is zeroed only once, even if isMiss is toggled again.
        this.ObserveEveryValueChanged(x => isMiss)
            .Where(x => x == true)
            .Delay(TimeSpan.FromSeconds(2))
            .Take(1)
            .Subscribe(x =>
            {
                ObjectManager.Instance.player.currentHealth = 0;

            }).AddTo(gameObject);
    }

    public void MoveLock()
    {
        anim.SetBool("isMove", false);
    }

    public void TakeDamage(Damage dmg)
    {
        if (trigger.targetName != dmg.attackName)
        {
            isDead = true;
            anim.SetTrigger("deadTrigger");
        }
    }
}
