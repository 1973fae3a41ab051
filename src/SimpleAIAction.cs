/*
 * Holds a list of action entries on an object tagged "AIAction" and picks one of them as the
 * current action. ActionData describes one action: whom it targets, where it happens, its tween
 * and group settings, hand IK anchors, an optional prefab to create and which hand-held item to
 * show. ActionItemList toggles those item objects so that after ShowItem at most one of them is
 * active.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class SimpleAIAction : MonoBehaviour
{
    public List<ActionData> data;

    public ActionData currentAction;

    public bool isLock;

    public enum ActionTarget
    {
      MEN,
        WOMEN,
        ALL
    }

    void Awake()
    {
        // The tag is set in Awake, so the object carries "AIAction" before any Start method runs.
        tag = "AIAction";
    }

    public void PlayChain()
    {
    }

    public void CreateData()
    {
        // The choice goes through RandomAt alone, so playRate on each entry plays no part in it.
        currentAction = data.RandomAt();
    }
}

[System.Serializable]
public class ActionData
{

    public int actionID;
    public SimpleAIAction.ActionTarget target = SimpleAIAction.ActionTarget.ALL;
    public Transform actionTransform;
    public bool useTween;
    public float moveTweenTime;
    public float playRate = 100;
    public int actionGroupeID;
    public bool lookMe;
    public bool notOverRide;
    //チェーンしたアクションを無視するかどうか


    public bool useFik;
    public ActionFIKItem fikPos;

    public GameObject createPrefab;
    public Transform createPrefabPos;

    public enum ShowItem
    {
        None,
        KetaiDenwa,
        CanJuice
    }

    public ShowItem showItemID;
}

[System.Serializable]
public class ActionFIKItem
{
    public Transform leftHandPostion;

    public Transform rightHandPostion;
}

[System.Serializable]
public class ActionItemList
{
    public Transform KetaiDenwa;

    public Transform CanJuice;

    public void ShowItem(ActionData.ShowItem s)
    {
        // Each case calls HideItem first, so switching items never leaves the previous one active.
        switch (s)
        {
            case ActionData.ShowItem.None:
                HideItem();
                break;
            case ActionData.ShowItem.KetaiDenwa:
                HideItem();
                if (KetaiDenwa != null)
                {
                    KetaiDenwa.gameObject.SetActive(true);
                }
                break;
            case ActionData.ShowItem.CanJuice:
                HideItem();
                if (CanJuice != null)
                {
                    CanJuice.gameObject.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Unassigned item slots are skipped, so either reference may be left empty.
    /// </summary>
    public void HideItem()
    {
        if (KetaiDenwa != null)
        {
            KetaiDenwa.gameObject.SetActive(false);
        }

        if (CanJuice != null)
        {
            CanJuice.gameObject.SetActive(false);
        }
    }
}
