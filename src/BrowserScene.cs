using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Google2u;

/// <summary>
/// The weapon shop ("Browser"): one BrowserItem per ShopItem row on sale. Buying records the
/// purchase through ShopItemManager; a bought item shows its delivery countdown on its button.
/// </summary>
public class BrowserScene : GameCore
{
    public UIGrid grid;
    public GameObject itemPrefab;
    public GameObject modalWindow;
    public NguiButtonRx backButton;
    public string backSceneName = "MainMenu";

    public ShopItemManager im;

    // Set true to rebuild the list (BrowserItem does after a finished reward video).
    public bool listUpdate;

    List<BrowserItem> items = new List<BrowserItem>();

    void Start()
    {
        im = SingletonMonoBehaviour<ShopItemManager>.Instance;

        // The modal is shown by BrowserItem only after a purchase.
        if (modalWindow != null)
        {
            modalWindow.SetActive(false);
        }

        backButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .First()
            .Subscribe(x => LoadScene(backSceneName))
            .AddTo(gameObject);

        CreateList();

        this.ObserveEveryValueChanged(x => x.listUpdate)
            .Where(x => x)
            .Subscribe(x => {
                listUpdate = false;
                CreateList();
            }).AddTo(gameObject);

        Observable.Interval(TimeSpan.FromSeconds(1))
            .Subscribe(x => items.ForEach(SetButtonText))
            .AddTo(gameObject);
    }

    void CreateList()
    {
        items.ForEach(x => {
            if (x != null)
            {
                // Detached first so the grid lays out only the new rows this frame.
                x.transform.SetParent(null);
                Destroy(x.gameObject);
            }
        });
        items.Clear();

        im.GetShopItems().ForEach(row => {
            var itemObject = Instantiate(itemPrefab);
            var item = itemObject.GetComponent<BrowserItem>();
            item.data = row;
            item.scene = this;
            grid.AddChild(itemObject.transform);
            item.info2.text = SingletonMonoBehaviour<TextManager>.Instance.GetDeliverTimeText(row._deliveryTime);
            SetButtonText(item);
            items.Add(item);
        });
        grid.Reposition();
    }

    /// <summary>
    /// Items waiting for delivery show the time left; others keep the prefab's button text.
    /// </summary>
    void SetButtonText(BrowserItem item)
    {
        if (item == null || item.data == null || im.GetItemState(item.data._itemID) != ShopItemManager.STATE_LOCAL)
        {
            return;
        }
        TimeSpan rest = im.GetDeliveryRest(item.data._itemID);
        string time = string.Format("{0:00}:{1:00}:{2:00}", (int)rest.TotalHours, rest.Minutes, rest.Seconds);
        item.buttonLabel.text = SingletonMonoBehaviour<TextManager>.Instance.GetDeliverCountTimeText(time);
    }

    /// <summary>
    /// Pays the price when the points allow it and records the purchase (saved).
    /// Returns false, changing nothing, when the points are short.
    /// </summary>
    public bool BuyItem(BrowserItem item)
    {
        ParamManager pm = SingletonMonoBehaviour<ParamManager>.Instance;
        if (!pm.IsBuy(item.data._price))
        {
            return false;
        }
        pm.Buy(item.data._price);
        im.AddItem(item.data);
        SetButtonText(item);
        return true;
    }
}
