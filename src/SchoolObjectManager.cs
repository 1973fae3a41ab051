/*
 * Registers school objects as they start and hands out free ones of a given type at random.
 * AddItem records each object's starting position and rotation, creates a static marker object at
 * that pose and disables the object's own component. IsMovedObject compares the current pose
 * against the recorded one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using Random = UnityEngine.Random;

/// <summary>
/// 学校用ゲームオブジェクトをランダムに配置するクラス
/// </summary>
public class SchoolObjectManager : SingletonMonoBehaviour<SchoolObjectManager>
{
    
    public enum ObjectType
    {
        OTHER = 0,
        CHAIR = 1,
        TOILET = 2,
        DANGER = 3,
        HUMAN = 4,
        PODIUM = 5, //演説台
    }
    
    //生徒、教師、
    private List<SchoolObject> items = new List<SchoolObject>();

    private void Start()
    {
        
    }

    //初期化中のアイテムの情報を追加する
    public void AddItem(SchoolObject item)
    {
        Debug.Log("スクールオブジェクト初期化開始");
        item.isFree = true;
        
        // The recorded pose is what IsMovedObject later compares against.
        item.defaultPostion = item.item.transform.position;
        
        item.defaultRotation = item.item.transform.eulerAngles;
        
        item.tmpItem = new GameObject();
        item.tmpItem.name = this.gameObject.name + "_tmp";
        item.tmpItem.transform.position = item.item.transform.position;
        item.tmpItem.transform.eulerAngles = item.item.transform.eulerAngles;
        item.tmpItem.isStatic = true;
        
        // SchoolObject calls AddItem from its own Start, so disabling it here happens after its
        // parent watch is already subscribed.
        item.GetComponent<SchoolObject>().enabled = false;
        
        items.Add(item);
        
        Debug.Log("スクールオブジェクト初期化完了");
    }
    
    //指定したアイテムの場所をランダムに
    public SchoolObject GetRandomItem(ObjectType itemType)
    {
        // Only objects marked free are candidates; SchoolObject sets isFree back to true when its
        // item loses its parent.
        return items.Where(x => x.itemType == itemType && x.isFree == true).RandomAt();
    }

    /// <summary>
    /// オブジェクトに変更があるかどうか
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public bool IsMovedObject(SchoolObject target)
    {
        bool isMoved = false;
        // A change in either position or rotation counts as moved.
        if (target.defaultPostion != target.item.transform.position)
        {
            isMoved = true;
        }
        
        if (target.defaultRotation != target.item.transform.eulerAngles)
        {
            isMoved = true;
        }

        return isMoved;
    }
}
