using System;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using UnityEngine;

/// <summary>
/// The weapon shop's stock and the player's purchases, kept in SaveData.itemData.
/// BuyItem.state: 0 not bought, 1 bought and waiting for delivery, 2 delivered (owned).
/// </summary>
public class ShopItemManager : SingletonMonoBehaviour<ShopItemManager>
{
    public const int STATE_NONE = 0;
    public const int STATE_LOCAL = 1;
    public const int STATE_CLOUD = 2;

    public TSaveDataManager save;

    SaveData Data
    {
        get
        {
            if (save == null)
            {
                save = TSaveDataManager.Instance;
            }
            return save.data;
        }
    }

    /// <summary>
    /// Rows on sale now (_isShopItem and _isOnline set), in the sheet's _order.
    /// </summary>
    public List<ShopItemRow> GetShopItems()
    {
        return ShopItem.Instance.Rows.Where(x => x._isShopItem == 1 && x._isOnline == 1).OrderBy(x => x._order).ToList();
    }

    BuyItem Find(int itemID)
    {
        return Data.itemData.FirstOrDefault(x => x.itemID == itemID);
    }

    public bool IsPurchased(int itemID)
    {
        return GetItemState(itemID) != STATE_NONE;
    }

    public int GetItemState(int itemID)
    {
        BuyItem item = Find(itemID);
        return item == null ? STATE_NONE : item.state;
    }

    /// <summary>
    /// Delivers a bought item at once (after a rewarded video) and saves.
    /// </summary>
    public void SetItemState(int itemID)
    {
        BuyItem item = Find(itemID);
        if (item != null && item.state == STATE_LOCAL)
        {
            item.state = STATE_CLOUD;
            save.Save();
        }
    }

    /// <summary>
    /// Records a purchase: the item waits row._deliveryTime minutes from now before delivery.
    /// </summary>
    public void AddItem(ShopItemRow row)
    {
        BuyItem item = Find(row._itemID);
        if (item == null)
        {
            item = new BuyItem();
            item.itemID = row._itemID;
            Data.itemData.Add(item);
        }
        item.state = STATE_LOCAL;
        item.buyTime = save.sm.TimeToBinary(DateTime.Now);
        item.deliveryTime = row._deliveryTime;
        save.Save();
    }

    /// <summary>
    /// Minutes and seconds left until the item is delivered (zero once due).
    /// </summary>
    public TimeSpan GetDeliveryRest(int itemID)
    {
        BuyItem item = Find(itemID);
        if (item == null || item.state != STATE_LOCAL)
        {
            return TimeSpan.Zero;
        }
        TimeSpan rest = save.sm.BinaryToTime(item.buyTime).AddMinutes(item.deliveryTime) - DateTime.Now;
        return rest > TimeSpan.Zero ? rest : TimeSpan.Zero;
    }

    /// <summary>
    /// Delivers every item whose delivery time has passed and returns those, saving if any.
    /// </summary>
    public List<BuyItem> ItemDeliveryUpdate()
    {
        List<BuyItem> delivered = Data.itemData
            .Where(x => x.state == STATE_LOCAL && GetDeliveryRest(x.itemID) <= TimeSpan.Zero).ToList();
        delivered.ForEach(x => x.state = STATE_CLOUD);
        if (delivered.Count > 0)
        {
            save.Save();
        }
        return delivered;
    }
}
