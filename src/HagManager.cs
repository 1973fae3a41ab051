/*
 * Turns a character's body into something another character can hold and move. Awake ensures a
 * disabled trigger sphere exists. When the parent vCharacter's health first reaches zero, or at
 * Start if there is no such parent, SetHag() enables the sphere, destroys the listed objects,
 * moves root and its descendants to layerID and tags this object DragBody. SetHag(ik, setting)
 * then pins the holder's hand effectors to this body's hands, freezes the listed rigidbodies and
 * parents root under the holder, and ResetHag releases it again.
 */
using Exploder;
using DarkTonic.MasterAudio;
using UnityEngine;
using Invector;
using UniRx;
using UniRx.Triggers;
using System;
using System.Linq;

public class HagManager : MonoBehaviour
{
    public Rigidbody[] noGravityTarget;
    public SphereCollider collider;

    public Transform leftHand;

    public Transform rightHand;

    //レイヤーの位置
    public int layerID;

    //角度とか調整するためのトランスフォーム
    public Transform hagTransform;

    //リセットするトランスフォーム
    public Transform[] resetTransform;

    //削除するオブジェクト
    public Transform[] deleteTransform;

    public GameObject root;

    private void Awake()
    {
        if (collider == null)
        {
            // Prefers an existing sphere on this object and only adds one when none is found;
            // either way it stays off until SetHag.
            collider = this.gameObject.GetComponent<SphereCollider>();
        }
        if (collider == null)
        {
            collider = this.gameObject.AddComponent<SphereCollider>();
        }
        collider.isTrigger = true;
        collider.enabled = false;
    }

    void Start()
    {
        // Without a vCharacter parent, root stays as set in the inspector and SetHag runs right
        // away.
        var character = this.gameObject.GetComponentInParent<vCharacter>();
        if (character)
        {
            root = character.gameObject;

            this.ObserveEveryValueChanged(x => character.currentHealth)
                .Where(x => x <= 0)
                .First()
                .Subscribe(x =>
                {
                    SetHag();
                }).AddTo(gameObject);
        }
        else
        {
            SetHag();
        }
    }

    private void SetHag()
    {
        //当たり判定を追加しておく
        collider.enabled = true;
        collider.isTrigger = true;
        //レイヤーを引きずられるキャラのレイヤーに変更する
        root.layer = layerID;
        DeleteObject();
        SetLayer(root, layerID, true);
        // The recursive SetLayer also covers this object, so its own layer is set afterwards to
        // override layerID with PlayerNonHit.
        this.gameObject.layer = LayerMask.NameToLayer("PlayerNonHit");
        this.gameObject.tag = "DragBody";
    }

    public void DeleteObject()
    {
        foreach (var trans in deleteTransform)
        {
            Destroy(trans.gameObject);
        }
    }

    //レイヤーを引きずるキャラのレイヤーに設定する
    public void SetLayer(GameObject gameObject, int layerNo, bool needSetChildrens = true)
    {
        if (gameObject == null)
        { return; }
        gameObject.layer = layerNo;

        if (needSetChildrens == false)
        { return; }

        // Iterating a Transform visits its direct children, and the recursion carries layerNo down
        // to every descendant, e.g. root, then spine, then arm.
        foreach (Transform transform in gameObject.transform)
        {
            SetLayer(transform.gameObject, layerNo, needSetChildrens);
        }
    }

    //ハグをセットする
    public void SetHag(RootMotion.FinalIK.FullBodyBipedIK ik, HagSetting setting)
    {
        NonGravitySet();
        //手を引きずるキャラの手に固定する
        ik.solver.leftHandEffector.target = leftHand;
        ik.solver.rightHandEffector.target = rightHand;
        ik.solver.leftHandEffector.positionWeight = 1;
        ik.solver.rightHandEffector.positionWeight = 1;
        ik.solver.leftHandEffector.rotationWeight = 1;
        ik.solver.rightHandEffector.rotationWeight = 1;
        // Parenting root under hagSetTransform and then copying hagTransform's local pose onto
        // that transform lets this body define its own offset relative to the holder.
        root.transform.parent = setting.hagSetTransform;
        setting.hagSetTransform.localPosition = hagTransform.localPosition;
        setting.hagSetTransform.localRotation = hagTransform.localRotation;
        ResetPostion();
        // The body uses layer 14 while held; ResetHag later puts it on layer 2 and puts this
        // object back on 14.
        SetLayer(root, 14);
    }

    //ハグを解除する
    public void ResetHag(RootMotion.FinalIK.FullBodyBipedIK ik)
    {
        NonGravityReset();
        //引きずっている状態を解除
        ik.solver.leftHandEffector.target = null;
        ik.solver.rightHandEffector.target = null;
        ik.solver.leftHandEffector.positionWeight = 0;
        ik.solver.rightHandEffector.positionWeight = 0;
        ik.solver.leftHandEffector.rotationWeight = 0;
        ik.solver.rightHandEffector.rotationWeight = 0;
        // Detaching to the scene root keeps the body at its current world position when it is
        // released.
        root.transform.parent = null;
        SetLayer(root, 2);
        this.gameObject.layer = 14;
    }

    //当たり判定をリセットしたり、衣服などを取り外した際に位置を初期値に戻す
    public void ResetPostion(bool resetRotation = true)
    {
        // Zeroes the local offsets of the listed transforms, and also their local rotation unless
        // resetRotation is false.
        foreach (var trans in resetTransform)
        {
            trans.transform.localPosition = Vector3.zero;
            if (resetRotation)
            {
                trans.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    public void NonGravitySet()
    {
        foreach (var rb in noGravityTarget)
        {
            if (rb != null)
            {
                rb.useGravity = false;
                // Kinematic with gravity off lets the body follow the holder's transform without
                // physics pulling against it; NonGravityReset turns both back. Null entries are
                // skipped.
                rb.isKinematic = true;
            }
        }
    }

    public void NonGravityReset()
    {
        foreach (var rb in noGravityTarget)
        {
            if (rb != null)
            {
                rb.useGravity = true;
                rb.isKinematic = false;
            }
        }
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
        }
    }
}
