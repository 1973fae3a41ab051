using System;
using UnityEngine;
using UniRx;
using Object = UnityEngine.Object;
#pragma warning disable 0219
#pragma warning disable 0168
#pragma warning disable 0414

/// <summary>
/// 学校アニム全般を管理するクラス
/// </summary>
public class SchoolObject : MonoBehaviour
{
    public GameObject item;

    public Vector3 defaultPostion;

    public Vector3 defaultRotation;

    public SchoolObjectManager.ObjectType itemType;

    public GameObject tmpItem;

    public ActionData actionData;

    public bool hasPlayer;
    
    public bool isFree = true;

    /// <summary>
    /// Sends the new parent, which may be null, on every change.
    /// </summary>
    public Subject<Transform> onParentChangeStream = new Subject<Transform>();

    private void Start()
    {
        if ( SingletonMonoBehaviour<SchoolObjectManager>.Instance != null)
        {
            SingletonMonoBehaviour<SchoolObjectManager>.Instance.AddItem(this);    
        }


        // Watches the parent of the item each frame: no parent frees the object, and a parent
        // under a root tagged "Player" marks it as held, any other parent as not held.
        this.ObserveEveryValueChanged(x => item.transform.parent)
            .Subscribe(x =>
            {
                if (x == null)
                {
                    isFree = true;
                    hasPlayer = false;
                }
                
                if (x != null){
                    hasPlayer = (x.transform.root).tag == "Player";
                }

                onParentChangeStream.OnNext(x);
            })
            .AddTo(this.gameObject);
    }
}
