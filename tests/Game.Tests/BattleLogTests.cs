/*
 * Seeds battle-log records in the NCMB store under two player IDs and opens the battle-log screen.
 * The first test checks that only the player's own logs are listed, newest first. It also checks
 * that only an unread win gets a claim button, that claiming adds the reward to the save and marks
 * the record read, and that the claim is gone after a restart. The other two tests cover a missing
 * highlight capture and a player with an empty ID.
 */
using System.IO;
using System.Linq;
using NCMB;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleLogTests : GameRun
    {
        /// <summary>
        /// Every log gets weapon 4 and school North; the record is saved at once and its ObjectId
        /// is returned so a test can fetch it again later.
        /// </summary>
        static string Log(string ncmbID, string name, bool win, bool read)
        {
            var o = new NCMBObject("Log");
            o.Add("ncmbID", ncmbID); o.Add("weaponID", 4); o.Add("targetSchool", "North"); o.Add("targetName", name); o.Add("isWin", win); o.Add("isRead", read);
            o.SaveAsync();
            return o.ObjectId;
        }

        /// <summary>
        /// Writes a save holding only the given ID, then boots the game and navigates to the battle
        /// log.
        /// </summary>
        void Open(string ncmbID)
        {
            Save(new SaveData { ncmbID = ncmbID });
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap BattleLogButton", "wait 1");
        }

        /// <summary>
        /// Rows are read in the grid's child order, which is the order shown on screen.
        /// </summary>
        static BattleLogItem[] Rows() { return Object.FindObjectOfType<NCMBBattleLogScene>().grid.GetChildList().Select(t => t.GetComponent<BattleLogItem>()).ToArray(); }

        [Fact]
        public void ListsOwnLogsNewestFirstAndClaimsAWinOnce()
        {
            string ann = Log("me", "Ann", true, false);
            Log("me", "Ben", false, false);
            // This log belongs to another player, so it must not appear among the three rows.
            Log("other", "Cat", true, false);
            // Dan's win is already read, so his row shows no claim button; only Ann's unread win
            // does.
            Log("me", "Dan", true, true);
            Save(new SaveData { ncmbID = "me" });
            Start();
            // Writes the highlight capture for "me"; without it the preview panel stays hidden, as
            // AMissingHighlightFileHidesThePreview checks.
            new GameObject("Capture").AddComponent<ScreenCaptureManager>().saveFile("me", 10);
            Run("wait 1", "tap StartButton", "wait 1", "tap BattleLogButton", "wait 1");
            var rows = Rows();
            // Created Ann, Ben, Dan in that order, so newest first gives Dan, Ben, Ann.
            Assert.Equal(new[] { "Dan", "Ben", "Ann" }, rows.Select(r => r.logData.targetName));
            Assert.EndsWith("Battle with Ann of North:WIN", rows[2].label.text);
            Assert.NotEqual(rows[0].bg.color, rows[1].bg.color);
            Assert.Equal(new[] { false, false, true }, rows.Select(r => r.button.gameObject.activeSelf));
            var scene = Object.FindObjectOfType<NCMBBattleLogScene>();
            Assert.True(scene.lastBattlePreviewPanel.gameObject.activeSelf);
            Assert.NotNull(scene.lastBattleImg.mainTexture);
            Assert.Equal("You beat Dan of North!", scene.lastBattleInfo.text);
            // The expected total is the current total plus twice the reward, read before the claim
            // changes either.
            int exp = TSaveDataManager.Instance.data.totalExp + RewardManager.Instance.GetReward() * 2;
            Run("tap ClaimButton", "wait 0.2");
            Assert.Equal(exp, JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json"))).totalExp);
            // Fetches Ann's record again from the store to see that claiming set isRead.
            var stored = new NCMBObject("Log") { ObjectId = ann };
            stored.FetchAsync();
            Assert.Equal(true, stored["isRead"]);
            // After a full reset and reload, all three rows remain, but Ann's win is now read, so
            // no claim button is shown.
            Engine.Reset();
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap BattleLogButton", "wait 1");
            Assert.Equal(3, Rows().Length);
            Assert.Null(Host.Program.FindActive("ClaimButton"));
        }

        [Fact]
        public void AMissingHighlightFileHidesThePreview()
        {
            Log("me", "Ann", true, false);
            Open("me");
            Assert.Single(Rows());
            Assert.False(Object.FindObjectOfType<NCMBBattleLogScene>().lastBattlePreviewPanel.gameObject.activeSelf);
        }

        [Fact]
        public void AnUnregisteredPlayerSeesTheNoLogText()
        {
            Log("me", "Ann", true, false);
            // An empty ID lists nothing, even though a log for "me" exists.
            Open("");
            Assert.Empty(Rows());
            Assert.NotNull(Host.Program.FindActive("NoLogLabel"));
        }
    }
}
