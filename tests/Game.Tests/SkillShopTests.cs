/*
 * Drives the game with scripted taps to check the skill shop. With 20000 saved points both skills
 * are listed. Confirming the alert on the Rolling row removes that row and shows a toast, while
 * cancelling the alert on the remaining row changes nothing. The save file is then read back, and
 * the game is restarted through Engine.Reset and Start to show that the purchase persisted.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SkillShopTests : GameRun
    {
        /// <summary>
        /// Titles are sorted, so the assertions do not depend on the order in which rows were
        /// created.
        /// </summary>
        static string[] Skills() { return Object.FindObjectsOfType<ItemView>().Select(v => v.titleLabel.text).OrderBy(t => t).ToArray(); }

        [Fact]
        public void BuyingRollUnlocksItAndCancellingParryChangesNothing()
        {
            Save(new SaveData { totalExp = 20000 });
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap SkillShopButton", "wait 0.2");
            Assert.Equal(new[] { "Parry", "Rolling" }, Skills());
            Run("tap SkillItem(Clone)", "wait 0.2");
            Assert.True(Loaded("UpgradeAlert"));
            Assert.True(Object.FindObjectOfType<ItemShopScene>().animTarget.GetCurrentAnimatorStateInfo(0).IsName("SkillRoll"));
            Assert.Equal("[Rolling]\nLearn this skill?\nPoints:15000pt", Host.Program.FindActive("AlertLabel").GetComponent<UILabel>().text);
            Run("tap AlertOkButton", "wait 0.2");
            Assert.False(Loaded("UpgradeAlert"));
            Assert.Equal(new[] { "Parry" }, Skills());
            Assert.Contains(Object.FindObjectsOfType<UILabel>(), l => l.name == "Toast(Clone)" && l.text == "Rolling: learned!");
            // After the purchase only Parry is listed, so this tap opens the alert for Parry.
            Run("tap SkillItem(Clone)", "wait 0.2", "tap AlertCancelButton", "wait 0.2");
            Assert.False(Loaded("UpgradeAlert"));
            // Reading the JSON file, not the manager's live data, shows what was actually written
            // to disk.
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.True(saved.skillRoll);
            Assert.False(saved.skillParry);
            Engine.Reset();
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap SkillShopButton", "wait 0.2");
            Assert.Equal(new[] { "Parry" }, Skills());
        }
    }
}
