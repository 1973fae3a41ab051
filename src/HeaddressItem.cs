/*
 * Lets a held melee weapon be put onto a hit character's head and later exploded there. The
 * redirected trigger must report an Enemy or Marder collider whose tag is in the parent melee
 * manager's hit-damage tags. The weapon is then dropped from both hands, made kinematic and
 * parented to the target's head bone, and a HeaddressTimer is added to it. When that timer fires
 * it calls Expload, which plays the sound, spawns the effect, explodes the weapon via ExploadItem
 * and sends the stored damage to the target with ragdoll on. Delete removes the weapon and this
 * component.
 */
using UnityEngine;
using Exploder;
using System;
using UniRx;
using DarkTonic.MasterAudio;

public class HeaddressItem : MonoBehaviour {
    public vMeleeManager vmm;
    public vMeleeWeapon weaponData;
    public Damage dmg;

    public GameObject weaponObject;

    GameObject headressTarget;

    public GameObject effect;

    public string soundName;

    public float timeValue = 1f;

    void Start()
    {
        weaponData = this.gameObject.GetComponentInChildren<vMeleeWeapon>();
        dmg = new Damage(weaponData.damage);
    }

    public void RedirectedOnTriggerEnter(Collider col)
    {
        Debug.Log("headRess0");
        if (col.gameObject.tag != "Enemy"
            && col.gameObject.tag != "Marder")
        { return; }
        Debug.Log("headRess1");
        //vmmを取得することで攻撃しているかどうかが判定できるので取得しない場合はリターン
        vmm = this.GetComponentInParent<vMeleeManager>();
        if (vmm == null)
        { return; }
        Debug.Log("headRess2");
        bool isTarget = false;
        for (int i = 0; i < vmm.hitProperties.hitDamageTags.Count; i++)
        {
            if (vmm.hitProperties.hitDamageTags[i] == col.gameObject.tag)
            {
                isTarget = true;
                break;
            }
        }
        Debug.Log("headRess3");
        if (isTarget && weaponData)
        {
            //取得したオブジェクトの現在のアニメーションを取得する
            Animator anim = col.gameObject.GetComponentInChildren<Animator>();
            headressTarget = col.gameObject;
            if (anim != null)
            {
                //頭の当たり判定を取得し、持っている武器を押している状態で再度装備しようとした際、
                //武器が壊れてしまうため、武器をその場に落下させる
                var melee = gameObject.GetComponentInParent<vCollectableMelee>();
                // The drop messages go to the holder's root; destroyOnDrop is cleared first so
                // that dropping does not remove the weapon being attached.
                melee.destroyOnDrop = false;
                transform.root.SendMessage("DropRightWeapon", SendMessageOptions.DontRequireReceiver);
                transform.root.SendMessage("DropLeftWeapon", SendMessageOptions.DontRequireReceiver);

                //取得したアニメーションに装備しているオブジェクトをくっつける
                weaponObject.transform.parent = anim.GetBoneTransform(HumanBodyBones.Head);

                // Kinematic with no gravity keeps the weapon fixed to the head bone instead of
                // falling away from it.
                weaponObject.GetComponent<Rigidbody>().isKinematic = true;
                weaponObject.GetComponent<Rigidbody>().useGravity = false;

                // Placement waits one frame, then reads a HeaddressTransform on the head bone for
                // the offset, or zeroes the local pose when there is none.
                var nextFrame = Observable.TimerFrame(1).First();
                nextFrame.Subscribe(_ =>
                {
                    var settingPos = anim.GetBoneTransform(HumanBodyBones.Head).GetComponent<HeaddressTransform>();
                    if (settingPos == null)
                    {
                        weaponObject.transform.localPosition = Vector3.zero;
                        weaponObject.transform.localRotation = Quaternion.identity;
                    }
                    else
                    {
                        weaponObject.transform.localPosition = settingPos.pos;
                        weaponObject.transform.localEulerAngles = settingPos.rot;
                    }
                    return;
                }).AddTo(gameObject);

                //指定時間後にオブジェクトを爆発させるための処理
                var destroyer = weaponObject.AddComponent<HeaddressTimer>();
                destroyer.SetTimer(anim, headressTarget, this);
            }
        }
    }

    public void Expload()
    {

        Exploder.ExploderObject eo = weaponObject.GetComponent<Exploder.ExploderObject>();

        // Without an ExploderObject on the weapon nothing happens here, not even the sound or the
        // damage.
        if (eo != null)
        {
            MasterAudio.PlaySound(soundName);

            //爆発した際に当たり判定内のオブジェクトにダメージを与えるための処理
            if(effect != null)
            {
                GameObject effectObj = GameObject.Instantiate(effect);
                effectObj.transform.position = this.gameObject.transform.position;
            }
            ExploadItem item = weaponObject.AddComponent<ExploadItem>();
            item.eo = eo;
            item.Expload();

            // headressTarget is the object from the last accepted contact; activeRagdoll is
            // switched on in the stored damage before it is sent.
            if (dmg != null)
            {
                dmg.activeRagdoll = true;
                headressTarget.transform.SendMessage("TakeDamage", dmg, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void Delete()
    {
        GameObject.Destroy(weaponObject);
        GameObject.Destroy(this);
    }
}
