/*
 * Tests the upgrade screen through scripted taps. With 1000 points, one life power-up must raise
 * both life and level, charge points, and survive a restart. With no points the button must refuse
 * without any error output, then work once points are set on the running data. At level 499 one
 * more power-up must reach 500 and disable the button.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UpgradeTests : GameRun
    {
        static string Text(string name) { return Host.Program.FindActive(name).GetComponent<UILabel>().text; }

        [Fact]
        public void PowerUpRaisesLifeAndKeepsItAfterRestart()
        {
            Save(new SaveData { totalExp = 1000 });
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap UpgradeButton", "wait 0.5", "tap LifeButton", "tap PowerUpButton");
            Assert.Equal("LIFE:110>120", Text("ParamLabel"));
            Assert.Equal("Points:300", Text("PriceLabel"));
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.Equal(2, saved.lifeLv);
            Assert.Equal(2, saved.level);
            // The save drops from 1000 to 900 points, so this power-up cost 100, while PriceLabel
            // already shows 300 for the next one.
            Assert.Equal(900, saved.totalExp);
            Engine.Reset();
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap UpgradeButton", "wait 0.5");
            Assert.Equal("2", Text("StatusLife"));
            Assert.Equal("2", Text("StatusLevel"));
        }

        [Fact]
        public void PowerUpIsDisabledWhenPointsAreShortAndAtLevelLimit()
        {
            var log = new List<string>();
            Engine.Output = log.Add;
            try
            {
                Start();
                Run("wait 1", "tap StartButton", "wait 1", "tap UpgradeButton", "wait 0.5", "tap LifeButton", "tap PowerUpButton");
            }
            finally { Engine.Output = System.Console.WriteLine; }
            // Output is captured only around the taps, so both checks refer to the attempt made
            // with zero points.
            Assert.Contains("PowerUpButton is disabled", log);
            Assert.DoesNotContain(log, l => l.StartsWith("[error]"));
            var data = TSaveDataManager.Instance.data;
            Assert.Equal(new[] { 1, 1, 0 }, new[] { data.level, data.lifeLv, data.totalExp });
            data.totalExp = 1000; // points come in on the menu (a battle log reward), and the button serves again
            Run("tap UpgradeBackButton", "wait 1", "tap UpgradeButton", "wait 0.5", "tap LifeButton", "tap PowerUpButton");
            Assert.Equal(2, TSaveDataManager.Instance.data.lifeLv);
            Engine.Reset();
            // The points are far above any shown price, so a shortage of points is not what stops
            // the button here.
            Save(new SaveData { level = 499, tutorialID = 1, totalExp = 999999999 });
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap UpgradeButton", "wait 0.5", "tap AttackButton", "tap PowerUpButton", "wait 0.1");
            Assert.Equal(500, TSaveDataManager.Instance.data.level);
            // The button state is read from its UIButton component instead of tapping it again.
            Assert.False(Host.Program.FindActive("PowerUpButton").GetComponent<UIButton>().enabled);
        }
    }
}
