/*
 * Walks the main menu and checks the present box reward. The first test starts fresh, taps through
 * both tutorial steps and checks that the tutorial ID reaches the save file. It then opens and
 * closes the shop, upgrade and mission panels and ends in the view-setting scene. The second test
 * seeds one cleared mission and forces the advertisement test hooks to ready and finished. It then
 * expects the present button to slide into place and pay twice RewardManager's reward.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameRun
    {
        /// <summary>
        /// The null-conditional returns null when no active object has that name, but it still
        /// throws if the object has no UILabel.
        /// </summary>
        static string Text(string name) { return Host.Program.FindActive(name)?.GetComponent<UILabel>().text; }

        [Fact]
        public void MenuRunsTutorialAndOpensPanelsAndScenes()
        {
            Start();
            Run("wait 1", "tap StartButton", "wait 1");
            Assert.Equal("Points:0", Text("PointLabel"));
            Assert.Equal("New items are in the shop!", Text("Toast(Clone)"));
            // With no cleared mission the present button sits far below, at y = -2000; the second
            // test expects it at 0 once a mission is cleared.
            Assert.Equal(-2000f, Host.Program.FindActive("PresentButton").transform.localPosition.y);
            Run("tap TutorialNext1", "tap TutorialNext2");
            Assert.Null(Host.Program.FindActive("TutorialStep2"));
            Assert.Contains("\"tutorialID\":1", File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Run("tap SkillShopButton");
            Assert.NotNull(Host.Program.FindActive("ShopPanel"));
            Run("tap ShopBackButton", "tap UpgradeButton", "wait 0.5");
            Assert.NotNull(Host.Program.FindActive("UpgradePanel"));
            Run("tap UpgradeBackButton", "wait 0.5", "tap MissionButton", "wait 0.4");
            Assert.NotNull(Host.Program.FindActive("MissionPanel"));
            Assert.Null(Host.Program.FindActive("MenuPanel"));
            // ShowMenu is called directly to leave the mission panel before the view settings are
            // opened.
            Object.FindObjectOfType<MainMenuScene>().ShowMenu();
            Run("tap ViewSettingButton", "wait 0.2");
            Assert.True(Loaded("ViewSetting"));
        }

        [Fact]
        public void PresentBoxWithReadyAdGivesDoubleReward()
        {
            var save = new SaveData();
            save.clearMissionIDList.Add(3);
            Save(save);
            // These switches are static, so the finally block resets them; otherwise later tests
            // would see a ready ad.
            Advertisement.TestReady = true;
            Advertisement.TestResult = ShowResult.Finished;
            try
            {
                Start();
                Run("wait 1", "tap StartButton", "wait 3");
                Assert.Equal(0f, Host.Program.FindActive("PresentButton").transform.localPosition.y, 1);
                Run("tap PresentButton", "wait 3");
                // A finished ad doubles the reward, and the doubled value is checked both in
                // memory and in the written JSON.
                Assert.Equal(RewardManager.Instance.GetReward() * 2, TSaveDataManager.Instance.data.totalExp);
                Assert.Null(Host.Program.FindActive("PresentButton"));
                Assert.Contains("\"totalExp\":" + RewardManager.Instance.GetReward() * 2, File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            }
            finally { Advertisement.TestReady = false; Advertisement.TestResult = null; }
        }
    }
}
