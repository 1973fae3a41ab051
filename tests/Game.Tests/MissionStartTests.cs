/*
 * Starts mission one from the mission list and follows the loading sequence frame by frame. With
 * mission one cleared, the list must show rows 1, 2 and the free row, centred on row 2. After the
 * tap the test steps the engine one frame at a time and records each new loading-bar value until
 * the game scene exists and has left IDLE. It then checks the loaded scenes, the NPC count, the
 * mission text, and the 120 health that follows from lifeLv 3.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MissionStartTests : GameRun
    {
        [Fact]
        public void MissionListStartsMissionOneThroughLoading()
        {
            var save = new SaveData { tutorialID = 1, lifeLv = 3 };
            save.clearMissionIDList.Add(1);
            Save(save);
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap MissionButton", "wait 1");
            var rows = Object.FindObjectsOfType<MissionUIView>().ToDictionary(v => v.name);
            Assert.Equal(new[] { "MissionRow1", "MissionRow2", "MissionRowFree" }, rows.Keys.OrderBy(k => k));
            Assert.True(rows["MissionRow1"].clearIcon.enabled);
            Assert.False(rows["MissionRow2"].clearIcon.enabled);
            Assert.Same(rows["MissionRow2"].gameObject, Object.FindObjectOfType<UICenterOnChild>().centeredObject);

            Run("tap MissionRow1");
            var bar = new List<float>();
            // Stops after at most 150 frames, or as soon as GameScene exists and is no longer
            // IDLE.
            for (int i = 0; i < 150 && (GameScene.Instance == null || GameScene.Instance.currentState == GameScene.STATE.IDLE); i++)
            {
                Engine.Step();
                var ls = Object.FindObjectOfType<LoadScene>();
                // A value is recorded only when it differs from the last one, so steady frames
                // collapse and the list holds the distinct steps 0, 0.3, 0.6 and 1.
                if (ls != null && (bar.Count == 0 || bar[bar.Count - 1] != ls.loadingBar.value)) bar.Add(ls.loadingBar.value);
            }
            Assert.Equal(new[] { 0f, 0.3f, 0.6f, 1f }, bar);
            Assert.True(Loaded("Player") && Loaded("GameStage") && Loaded("Mission01") && Loaded("CutScene"));
            // Once loading ends, the loading view is gone and the player's rigidbody is no longer
            // kinematic.
            Assert.Null(GameObject.Find("LoadingView"));
            Assert.False(ObjectManager.Instance.player._rigidbody.isKinematic);
            // 25 SimpleAI instances are expected; NpcTests splits them into 20 students and 5
            // teachers.
            Assert.Equal(25, Object.FindObjectsOfType<SimpleAI>().Length);
            Run("wait 0.5");
            Assert.Equal("Mission 1\nFind the Gym", MissionText.Instance.text.text);
            Run("wait 2");
            Assert.Equal(GameScene.STATE.PLAY, GameScene.Instance.currentState);
            Assert.Equal(120, ObjectManager.Instance.player.maxHealth);
            Assert.Equal(120f, ObjectManager.Instance.player.currentHealth);
            Assert.True(ObjectManager.Instance.t1.gameObject.activeInHierarchy);
            Assert.Equal("Find the Gym", Host.Program.FindActive("MissionInfoLabel").GetComponent<UILabel>().text);
        }
    }
}
