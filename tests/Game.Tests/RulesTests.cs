/*
 * Checks game rules against the data managers alone instead of full play. ManagersRun builds one
 * GameManager object holding the save, parameter, shop and reward managers and steps the engine
 * once so they start. Saved then reads the written file back from disk. The tests cover a broken
 * save file, upgrade and purchase thresholds, timed shop delivery, the reward value and how often
 * the loading ad shows. They also cover language selection, the percentage calculation and a
 * profile round trip through the NCMB store.
 */
using System;
using System.IO;
using System.Linq;
using Google2u;
using NCMB;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
    // The InitScene managers on a fresh data folder, without starting the host.
    public abstract class ManagersRun : GameRun
    {
        /// <summary>
        /// All four managers go on one object named GameManager, and the single Engine.Step lets
        /// them start before any Instance is read.
        /// </summary>
        protected GameObject Managers()
        {
            var go = new GameObject("GameManager");
            go.AddComponent<TSaveDataManager>();
            go.AddComponent<ParamManager>();
            go.AddComponent<ShopItemManager>();
            go.AddComponent<RewardManager>();
            Engine.Step();
            return go;
        }

        protected SaveData Saved() { return JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json"))); }
    }

    public class SaveRulesTests : ManagersRun
    {
        [Fact]
        public void AnUnreadableFileStartsANewSaveAndAFileMissingFieldsGetsTheirDefaults()
        {
            Directory.CreateDirectory(dataDir);
            // A truncated JSON file cannot be parsed, yet the managers come up with a new save at
            // level 1 with avatar data present.
            File.WriteAllText(Path.Combine(dataDir, "savedata.json"), "{\"totalExp\":");
            Managers();
            var sm = TSaveDataManager.Instance;
            Assert.Equal(1, sm.data.level);
            Assert.NotNull(sm.data.avaterData);
            sm.data.totalExp = 42;
            sm.Save();
            Assert.Equal(42, Saved().totalExp);
            // A valid file holding only totalExp loads that value while avaterData is still filled
            // in.
            File.WriteAllText(Path.Combine(dataDir, "savedata.json"), "{\"totalExp\":7}");
            sm.Load();
            Assert.Equal(7, sm.data.totalExp);
            Assert.NotNull(sm.data.avaterData);
        }
    }

    public class ShopRulesTests : ManagersRun
    {
        [Fact]
        public void BuyingNeedsAtLeastThePriceAndUpgradingNeedsMoreThanTheCost()
        {
            Save(new SaveData { level = 2, totalExp = 300 });
            Managers();
            var pm = ParamManager.Instance;
            var d = TSaveDataManager.Instance.data;
            // With exactly 300 exp the upgrade is refused; at 301 it goes through and leaves 1, so
            // here the cost is 300 and exp must exceed it.
            pm.UpgradeAttack();
            Assert.Equal((1, 2, 300), (d.attackLv, d.level, d.totalExp));
            d.totalExp = 301;
            pm.UpgradeAttack();
            Assert.Equal((2, 3, 1), (d.attackLv, d.level, d.totalExp));
            // With 1 exp left, Buy(2) changes nothing and Buy(1) takes the total to 0.
            pm.Buy(2);
            Assert.Equal(1, d.totalExp);
            pm.Buy(1);
            Assert.Equal(0, d.totalExp);
        }

        [Fact]
        public void AnItemIsDeliveredOnceWhenItsMinutesHavePassed()
        {
            Managers();
            var im = ShopItemManager.Instance;
            var dt = TSaveDataManager.Instance.sm;
            var guitar = ShopItem.Instance.Rows.First(r => r._itemID == 5);
            im.AddItem(guitar);
            // Right after ordering item 5 the remaining delivery time is between 9.9 and 10
            // minutes.
            Assert.InRange(im.GetDeliveryRest(5).TotalMinutes, 9.9, 10);
            var item = TSaveDataManager.Instance.data.itemData.Single();
            // Back-dating the order to 9 min 55 s ago delivers nothing and the item stays local;
            // at 10 min 1 s it is delivered once.
            item.buyTime = dt.TimeToBinary(DateTime.Now.AddMinutes(-10).AddSeconds(5));
            Assert.Empty(im.ItemDeliveryUpdate());
            Assert.Equal(ShopItemManager.STATE_LOCAL, im.GetItemState(5));
            item.buyTime = dt.TimeToBinary(DateTime.Now.AddMinutes(-10).AddSeconds(-1));
            Assert.Equal(new[] { 5 }, im.ItemDeliveryUpdate().Select(i => i.itemID));
            // A second update returns nothing, and the saved item is now in the cloud state.
            Assert.Empty(im.ItemDeliveryUpdate());
            Assert.Equal(ShopItemManager.STATE_CLOUD, Saved().itemData.Single().state);
        }
    }

    public class RewardRulesTests : ManagersRun
    {
        [Fact]
        public void TheRewardFollowsTheHighestClearedMissionsRcmLevelPlusTwo()
        {
            Managers();
            // No cleared missions gives 300; clearing 5 and 2 gives 700, whatever order the IDs
            // are in.
            Assert.Equal(300, RewardManager.Instance.GetReward());
            TSaveDataManager.Instance.data.clearMissionIDList.AddRange(new[] { 5, 2 });
            Assert.Equal(700, RewardManager.Instance.GetReward());
        }

        [Fact]
        public void TheLoadingAdComesEveryFifthLoadOnlyWhenReady()
        {
            Managers();
            var d = TSaveDataManager.Instance.data;
            // With the counter at 4 and no ad ready, ShowAD still counts the load and saves 5.
            d.loadingRewardCount = 4;
            RewardManager.Instance.ShowAD(false);
            Assert.Equal(5, Saved().loadingRewardCount);
            Advertisement.TestReady = true;
            try
            {
                // When an ad is ready, a count of 6 does not show it, but from 9 the next call
                // shows it and saves the counter as 0.
                RewardManager.Instance.ShowAD(false);
                Assert.Equal(6, d.loadingRewardCount);
                d.loadingRewardCount = 9;
                RewardManager.Instance.ShowAD(false);
                Assert.Equal(0, Saved().loadingRewardCount);
            }
            finally { Advertisement.TestReady = false; }
        }
    }

    public class TextRulesTests : GameRun
    {
        [Fact]
        public void AJapaneseDeviceGetsTheJapaneseColumnUnlessDebugEN()
        {
            // The finally block clears GAME_LANGUAGE so the Japanese setting does not carry over
            // into other tests.
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Japanese");
            try
            {
                Save(new SaveData { tutorialID = 1 });
                Start();
                Run("wait 1", "tap StartButton", "wait 1", "tap MissionButton", "wait 1");
                var free = Host.Program.FindActive("MissionRowFree").GetComponent<MissionUIView>();
                Assert.Equal("フリーミッション", free.title.text);
                Assert.Equal("目的はありません、自由に学園生活を楽しみましょう", free.info.text);
                // debugEN makes TextManager return the English title even with the Japanese
                // setting.
                TextManager.Instance.debugEN = true;
                Assert.Equal("Free Mission", TextManager.Instance.GetMissionTitleText(free.data));
            }
            finally { Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }
        }
    }

    public class MathRulesTests
    {
        [Fact]
        public void APercentageIsTheValuesPlaceInTheRange()
        {
            var mu = new MathUtil { minValue = 10, maxValue = 110 };
            // With the range 10 to 110, 10 maps to 0 and 60 maps to (60 - 10) / (110 - 10) × 100 =
            // 50.
            Assert.Equal((0f, 50f), (mu.GetPercentage(10), mu.GetPercentage(60)));
        }
    }

    public class NCMBRulesTests : ManagersRun
    {
        [Fact]
        public void AProfileKeepsEveryFieldThroughTheStoreAndAnUpdateOverwritesItsRecord()
        {
            Save(new SaveData { name = "Ann", message = "Yo", schoolName = "East", weaponID = 5, level = 7, lifeLv = 2, staminaLv = 3, attackLv = 4 });
            var util = Managers().AddComponent<NCMBUtil>();
            // The language is set only after the managers have started, just before the profile is
            // converted; the stored country field is then expected to read "0".
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Japanese");
            try
            {
                var sent = util.DataToNCMBObject(util.LoadNCMBData());
                sent.SaveAsync();
                var stored = new NCMBObject("User") { ObjectId = sent.ObjectId };
                stored.FetchAsync();
                var d = util.NCMBObjectToData(stored);
                // The fetched profile gets win + 1 and is saved again; exactly one User file
                // afterwards shows the record was overwritten, not duplicated.
                d.win += 1;
                util.DataToNCMBObject(d).SaveAsync();
                Assert.Single(Directory.GetFiles(Path.Combine(dataDir, "ncmb", "User")));
                stored.FetchAsync();
                var back = util.NCMBObjectToData(stored);
                // Every seeded field survives the round trip, id equals the first save's ObjectId,
                // win is now 1 and lose is 0.
                Assert.Equal((sent.ObjectId, "Ann", "Yo", "East", 5, 7, 2, 3, 4, 1, 0, "0"),
                    (back.id, back.name, back.message, back.schoolName, back.weaponID, back.level, back.lifeLv, back.staminaLv, back.attackLv, back.win, back.lose, (string)stored["country"]));
            }
            finally { Environment.SetEnvironmentVariable("GAME_LANGUAGE", null); }
        }
    }
}
