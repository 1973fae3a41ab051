/*
 * Plays missions one and two from the menu and checks how a clear is recorded. Play opens the
 * mission list, starts a row and confirms the game reached PLAY. Toasts collects the unlock
 * messages on screen at that moment. Mission one clears by walking forward, must unlock mission
 * two exactly once and writes [1] to the save file. Replaying it later shows no new unlock toast.
 * Mission two clears on the third punch to the bully.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MissionClearTests : GameRun
    {
        /// <summary>
        /// Only toasts whose text starts with "Unlock!" are collected, so any other toast cannot
        /// affect the assertions.
        /// </summary>
        static string[] Toasts()
        {
            return Object.FindObjectsOfType<UILabel>().Where(l => l.name == "Toast(Clone)" && l.text.StartsWith("Unlock!")).Select(l => l.text).ToArray();
        }

        void Play(string row)
        {
            Run("tap MissionButton", "wait 1", "tap " + row, "wait 6");
            Assert.Equal(GameScene.STATE.PLAY, GameScene.Instance.currentState);
        }

        [Fact]
        public void WalkingToTheGymClearsMissionOneAndUnlocksMissionTwoOnce()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            Run("wait 1", "tap StartButton", "wait 1");
            Play("MissionRow1");
            // Walking forward for 3 s reaches the target, which removes the MissionTarget and
            // shows the clear text.
            Run("tap PlayTutorialNext1", "axis Vertical 1", "wait 3", "axis Vertical 0");
            Assert.Null(Object.FindObjectOfType<MissionTarget>());
            Assert.Equal("MISSIN CLEAR!!", MissionText.Instance.text.text);
            Run("wait 2.2");
            Assert.True(Loaded("Result"));
            Assert.Equal(new[] { "Unlock!\nBeat the Bully" }, Toasts());
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            // The save file is read back from disk, so this checks the persisted list and not only
            // the in-memory data.
            Assert.Equal(new[] { 1 }, saved.clearMissionIDList);

            Run("wait 4", "tap NextButton", "wait 2");
            Run("tap MissionButton", "wait 1");
            Assert.True(Host.Program.FindActive("MissionRow1").GetComponent<MissionUIView>().clearIcon.enabled);
            Assert.NotNull(Host.Program.FindActive("MissionRow2"));
            // Replaying the already cleared mission reaches Result again, and the empty Toasts
            // check shows it unlocks nothing a second time.
            Run("tap MissionRow1", "wait 6", "axis Vertical 1", "wait 3", "axis Vertical 0", "wait 2.2");
            Assert.True(Loaded("Result"));
            Assert.Empty(Toasts());
        }

        [Fact]
        public void BeatingTheBullyClearsMissionTwo()
        {
            var save = new SaveData { tutorialID = 1 };
            save.clearMissionIDList.Add(1);
            Save(save);
            Start();
            Run("wait 1", "tap StartButton", "wait 1");
            Play("MissionRow2");
            var bully = GameObject.Find("Bully").GetComponent<Invector.vCharacter>();
            Run("press Attack", "wait 0.5", "press Attack", "wait 0.5");
            // Two punches leave the bully at 10 with the mission still running; the third ends it
            // within 0.2 s.
            Assert.Equal(10f, bully.currentHealth);
            Assert.Equal(GameScene.STATE.PLAY, GameScene.Instance.currentState);
            Run("press Attack", "wait 0.2");
            Assert.Equal(GameScene.STATE.CLEAR, GameScene.Instance.currentState);
            Run("wait 2.2");
            Assert.True(Loaded("Result"));
            Assert.Contains(2, TSaveDataManager.Instance.data.clearMissionIDList);
        }
    }
}
