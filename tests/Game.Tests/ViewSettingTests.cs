/*
 * Flips three view settings, leaves the screen, and checks that the save file holds the new flags
 * and specType 1 while the untouched flags stay false. The game is then restarted, and the toggles
 * must show the saved state.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ViewSettingTests : GameRun
    {
        static bool On(string name) { return Host.Program.FindActive(name).GetComponent<UIToggle>().value; }

        [Fact]
        public void FlippedTogglesAreSavedAndShownOnReopenAndNextRun()
        {
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap ViewSettingButton", "wait 0.5");
            // On a fresh data folder, AAToggle starts off and SpecNormal starts selected.
            Assert.False(On("AAToggle"));
            Assert.True(On("SpecNormal"));
            Run("tap AAToggle", "tap CamXToggle", "tap SpecHigh", "tap ViewBackButton", "wait 1");
            Assert.True(Loaded("MainMenu"));
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.True(saved.isAA && saved.camXReversal && !saved.camYReversal && !saved.isBloom);
            Assert.Equal(1, saved.specType);
            Engine.Reset();
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap ViewSettingButton", "wait 0.5");
            Assert.True(On("AAToggle") && On("CamXToggle") && On("SpecHigh"));
            Assert.False(On("CamYToggle") || On("SpecNormal"));
        }
    }
}
