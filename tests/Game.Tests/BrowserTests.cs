/*
 * Opens the shop with a prepared save and buys weapons through scripted taps. The first test
 * checks the price label, the purchase modal, the countdown label and the saved item in state
 * STATE_LOCAL. It also checks that a second purchase leaves the points at 250. Once the buy time
 * is moved six minutes back and the menu reopened, the item turns STATE_CLOUD with an arrival
 * toast. The second test checks that a finished ad delivers a waiting weapon at once and rebuilds
 * the item list.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class BrowserTests : GameRun
    {
        static BrowserItem Item(int id) { return Object.FindObjectsOfType<BrowserItem>().First(i => i.data._itemID == id); }
        static int State(int id) { return ShopItemManager.Instance.GetItemState(id); }

        /// <summary>
        /// Renames item 5's buy button to BuyGuitar so taps can tell it from item 4's button, which
        /// keeps the name BuyButton.
        /// </summary>
        void OpenShop(SaveData save)
        {
            Save(save);
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap ShopButton", "wait 1");
            Item(5).buyButton.name = "BuyGuitar";
        }

        [Fact]
        public void BuyingAWeaponRecordsItWithinThePointsAndItIsDeliveredLater()
        {
            // 350 points cover the Golf Club's ＄100; tutorialID 1 is set in every shop test here.
            OpenShop(new SaveData { totalExp = 350, tutorialID = 1 });
            Assert.Equal(new[] { "Golf Club", "Electric Guitar" }, Object.FindObjectsOfType<BrowserItem>().Select(i => i.title.text));
            Assert.Equal("＄100", Item(4).price.text);
            Run("tap BuyButton", "wait 0.5");
            Assert.Equal(1f, Host.Program.FindActive("BuyModal").GetComponent<UIPanel>().alpha);
            Assert.StartsWith("Arrives in 00:0", Item(4).buttonLabel.text);
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.Equal(4, saved.itemData.Single().itemID);
            Assert.Equal(ShopItemManager.STATE_LOCAL, saved.itemData.Single().state);
            Run("tap BuyModalClose", "wait 0.5", "tap BuyGuitar", "wait 0.5", "tap BuyButton", "wait 0.5");
            Assert.Null(Host.Program.FindActive("BuyModal"));
            // The guitar stays unbought and only the first price is taken: 350 − 100 = 250.
            Assert.Equal(ShopItemManager.STATE_NONE, State(5));
            Assert.Equal(ShopItemManager.STATE_LOCAL, State(4));
            Assert.Equal(250, TSaveDataManager.Instance.data.totalExp);
            var sm = TSaveDataManager.Instance;
            // Moving the buy time six minutes into the past makes the Golf Club due once the menu
            // is reopened.
            sm.data.itemData[0].buyTime = sm.sm.TimeToBinary(DateTime.Now.AddMinutes(-6));
            sm.Save();
            Run("tap BrowserBackButton", "wait 1");
            Assert.Equal(ShopItemManager.STATE_CLOUD, State(4));
            Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.name == "Toast(Clone)" && l.text == "Golf Club has arrived!");
        }

        [Fact]
        public void AFinishedAdDeliversAWaitingWeaponAtOnceAndRebuildsTheList()
        {
            var save = new SaveData { tutorialID = 1 };
            // The guitar starts as already bought and waiting, with a buy time of now and a
            // deliveryTime of 10.
            save.itemData.Add(new BuyItem { itemID = 5, state = ShopItemManager.STATE_LOCAL, buyTime = DateTime.Now.ToBinary().ToString(), deliveryTime = 10 });
            OpenShop(save);
            var before = Item(5);
            Advertisement.TestReady = true;
            Advertisement.TestResult = ShowResult.Finished;
            try { Run("tap BuyGuitar", "wait 0.2"); }
            finally { Advertisement.TestReady = false; Advertisement.TestResult = null; }
            Assert.Equal(ShopItemManager.STATE_CLOUD, State(5));
            // Uses == rather than Assert.Null, so the object's own equality operator decides
            // whether the old item is gone; Item(5) then finds the rebuilt one.
            Assert.True(before == null);
            Assert.Equal("Buy", Item(5).buttonLabel.text);
        }
    }
}
