/*
 * Checks the title screen against a save with half resolution set and one cleared mission. Engine
 * output is captured to see the URLs opened by the two link buttons. The test then checks the
 * version label and screen width, taps Start and expects the main menu.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : GameRun
    {
        [Fact]
        public void TitleShowsVersionOpensLinksAndStartsMainMenu()
        {
            var save = new SaveData { isResolutionHalf = true };
            save.clearMissionIDList.Add(10);
            Directory.CreateDirectory(dataDir);
            File.WriteAllText(Path.Combine(dataDir, "savedata.json"), JsonUtility.ToJson(save));
            var log = new List<string>();
            // The finally block restores the console writer even when an assertion fails, so later
            // tests print normally.
            Engine.Output = log.Add;
            try
            {
                Start();
                Run("wait 1", "tap TwitterButton", "tap ReviewButton");
                Assert.Equal("Ver.1.0.0", Host.Program.FindActive("VersionLabel").GetComponent<UILabel>().text);
                // The width is checked while the save above has isResolutionHalf set.
                Assert.Equal(568, Screen.width);
                Assert.Contains(log, l => l.StartsWith("[OpenURL] https://twitter.com/"));
                Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, log);
                Run("tap StartButton", "wait 1");
                Assert.True(Loaded("MainMenu"));
                Assert.NotNull(TSaveDataManager.Instance);
            }
            finally { Engine.Output = System.Console.WriteLine; }
        }
    }
}
