/*
 * Opens the Result scene straight after faking a clear of mission 1 and checks the experience
 * award, the video bonus and the review prompt. Clear seeds a save with 50 exp and one other
 * cleared mission ID. It then puts the first mission row into MissionManager, marks stage 1
 * cleared and loads Result additively. The tests expect the review scene when mission 10 is
 * already cleared and no review when it is 9.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ResultTests : GameRun
    {
        static string Text(string name) { return Host.Program.FindActive(name)?.GetComponent<UILabel>().text; }

        // Opens Result as a clear of mission 1 does, with the given mission already cleared.
        void Clear(int cleared)
        {
            var save = new SaveData { totalExp = 50 };
            save.clearMissionIDList.Add(cleared);
            Save(save);
            Start();
            Run("wait 1");
            // The mission row and clear are set by hand because Result is loaded without playing a
            // mission.
            MissionManager.Instance.data = Google2u.Mission.Instance.Rows[0];
            MissionManager.Instance.SetClearStage(1);
            SceneManager.LoadScene("Result", LoadSceneMode.Additive);
            Run("wait 0.5");
        }

        [Fact]
        public void ResultCountsExpSavesItAsksForReviewAndReturnsToMenu()
        {
            Advertisement.TestReady = true;
            try
            {
                Clear(10);
                // The score label is checked mid-count, so any value from 1 to 99 is accepted.
                Assert.InRange(int.Parse(Text("ScoreLabel")), 1, 99);
                Run("tap MovieButtonEn", "wait 1.5");
            }
            finally { Advertisement.TestReady = false; }
            Assert.Null(Host.Program.FindActive("MovieButton"));
            Assert.Equal("100", Text("ScoreTotalLabel"));
            // Without a finished video the award is 100, so the saved total goes from 50 to 150.
            Assert.Contains("\"totalExp\":150", File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.True(Loaded("Review"));
            Run("tap ReviewStar4", "tap ReviewSubmitButton");
            Assert.False(Loaded("Review"));
            // Picking four stars and submitting closes the review scene and records hasReview in
            // the save file.
            Assert.Contains("\"hasReview\":true", File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Run("tap NextButton", "wait 2");
            Assert.True(Loaded("MainMenu"));
        }

        [Fact]
        public void AFinishedVideoDoublesTheExp()
        {
            Advertisement.TestReady = true;
            Advertisement.TestResult = ShowResult.Finished;
            try
            {
                Clear(9);
                Run("tap MovieButtonEn", "wait 1.5");
            }
            finally { Advertisement.TestReady = false; Advertisement.TestResult = null; }
            // A finished video doubles the award to 200, so 50 + 200 = 250 is saved.
            Assert.Equal("200", Text("ScoreTotalLabel"));
            Assert.Contains("\"totalExp\":250", File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
        }

        [Fact]
        public void NoReviewBeforeStageTen()
        {
            Clear(9);
            Run("wait 2", "tap NextButton");
            Assert.False(Loaded("Review"));
            // With no prompt shown, reviewInterval stays at 0.
            Assert.Equal(0, TSaveDataManager.Instance.data.reviewInterval);
        }
    }
}
