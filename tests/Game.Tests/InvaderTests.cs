/*
 * Plays mission 1 as the saved player Bob against invaders built from other players' User records
 * in the NCMB store. The first test defeats the invader and checks that its owner's loss count
 * goes up and a log is written. That owner, after a restart with their own save, must then see the
 * loss in the battle log. The second test lets the invader win and checks its win count, the log
 * and the uploaded capture file. The last test checks that no invader comes, and no log is
 * written, when no other player exists.
 */
using System;
using System.IO;
using System.Linq;
using Invector;
using NCMB;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    public class InvaderTests : GameRun
    {
        // A registered player's "User" record, as NCMBScene saves it.
        static string User(string name, string school, int weaponID, int win = 0, int lose = 0)
        {
            var o = new NCMBObject("User");
            foreach (var kv in new (string, object)[] { ("name", name), ("message", "Hi"), ("weaponID", weaponID), ("schoolName", school), ("level", 1),
                ("lifeLv", 1), ("staminaLv", 1), ("attackLv", 1), ("win", win), ("lose", lose), ("country", "1") }) o.Add(kv.Item1, kv.Item2);
            o.SaveAsync();
            return o.ObjectId;
        }

        /// <summary>
        /// Fetches the stored record of the given class and ID back from the store for assertions.
        /// </summary>
        static NCMBObject Stored(string cls, string id)
        {
            var o = new NCMBObject(cls) { ObjectId = id };
            o.FetchAsync();
            return o;
        }

        /// <summary>
        /// found stays null if the query's callback hasn't run by the time the single Engine.Step
        /// returns.
        /// </summary>
        static NCMBObject[] Logs()
        {
            NCMBObject[] found = null;
            new NCMBQuery<NCMBObject>("Log").FindAsync((l, e) => found = l.ToArray());
            Engine.Step();
            return found;
        }

        // Bob (this test's save) starts mission 1 and plays until the invader has come (or 7 s of play have passed).
        v_AIController PlayAsBob()
        {
            Save(new SaveData { name = "Bob", schoolName = "North", ncmbID = User("Bob", "North", 0), tutorialID = 1 });
            Start();
            OpenMission("MissionRow1");
            // Waits up to 40 half-seconds (20 s) for the mission to reach PLAY before looking for
            // the invader.
            for (int i = 0; i < 40 && (GameScene.Instance == null || GameScene.Instance.currentState != GameScene.STATE.PLAY); i++) Run("wait 0.5");
            for (int i = 0; i < 14 && Invader() == null; i++) Run("wait 0.5");
            return Invader();
        }

        static v_AIController Invader() { return Object.FindObjectsOfType<v_AIController>().FirstOrDefault(a => a.isInvader); }

        [Fact]
        public void BeatingTheInvaderRecordsItsLossWhichItsOwnerSeesInTheBattleLog()
        {
            string alice = User("Alice", "Sakura", 0);
            var ai = PlayAsBob();
            Assert.Equal("Alice of Sakura has invaded!", ObjectManager.Instance.player.hud.currentText);
            for (int i = 0; i < 30 && !ai.isDead; i++) Run("press Attack", "wait 0.2");
            Run("wait 0.5");
            Assert.Equal("You beat Alice of Sakura!", ObjectManager.Instance.player.hud.currentText);
            // Counts come back from the store as long, so 1L is compared rather than 1.
            Assert.Equal(1L, Stored("User", alice)["lose"]);
            var log = Logs().Single();
            // The log belongs to the invader's owner and names Bob of North as the opponent, with
            // isWin false.
            Assert.Equal(new object[] { alice, "Bob", "North", false }, new[] { log["ncmbID"], log["targetName"], log["targetSchool"], log["isWin"] });
            Engine.Reset();
            // Points the record store at dataDir/ncmb and the game data at a separate "alice"
            // folder, then writes Alice's save there before restarting.
            Environment.SetEnvironmentVariable("NCMB_STORE_DIR", Path.Combine(dataDir, "ncmb"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(dataDir, "alice"));
            File.WriteAllText(Path.Combine(Engine.DataPath, "savedata.json"), JsonUtility.ToJson(new SaveData { name = "Alice", ncmbID = alice }));
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap BattleLogButton", "wait 1");
            Assert.EndsWith("Battle with Bob of North:LOSE", Host.Program.FindActive("BattleLogText").GetComponent<UILabel>().text);
        }

        [Fact]
        public void BeingBeatenAddsAWinToTheInvaderAndUploadsTheCapture()
        {
            // A data folder given relative to the working directory, as a player may set it.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(dataDir));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.GetFileName(dataDir));
            // Weapon 5 is what makes the invader arrive holding the electric guitar; the win and
            // lose counts start at 2 and 3.
            string alice = User("Alice", "Sakura", 5, win: 2, lose: 3);
            PlayAsBob();
            Assert.Equal("ElectricGuitar(Clone)", Invader().meleeManager.currentCollectableRA.name);
            // Waits up to 30 s for the invader to bring Bob's health to zero.
            for (int i = 0; i < 30 && ObjectManager.Instance.player.currentHealth > 0; i++) Run("wait 1");
            Run("wait 1");
            var rec = Stored("User", alice);
            // The invader's win count rises from 2 to 3 and its lose count stays at 3.
            Assert.Equal(new object[] { 3L, 3L }, new[] { rec["win"], rec["lose"] });
            Assert.Equal(true, Logs().Single()["isWin"]);
            // The capture is uploaded under the invader owner's ID.
            Assert.True(File.Exists(Path.Combine(dataDir, "ncmb", "files", alice + ".jpg")));
        }

        [Fact]
        public void WithNoOtherPlayerNoInvaderComes()
        {
            // Only Bob's own User record exists, so no invader is found within the waits PlayAsBob
            // allows.
            Assert.Null(PlayAsBob());
            Assert.Equal(GameScene.STATE.PLAY, GameScene.Instance.currentState);
            Assert.Empty(Logs());
        }
    }
}
