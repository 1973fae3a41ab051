using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Starts the game as the host does, on a fresh data folder.
    public abstract class GameRun : IDisposable
    {
        protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

        protected GameRun()
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            Environment.SetEnvironmentVariable("NCMB_STORE_DIR", null);
        }

        protected void Start() { Host.Program.Start(); }

        // Writes the save file that the game loads at start.
        protected void Save(SaveData data)
        {
            Directory.CreateDirectory(dataDir);
            File.WriteAllText(Path.Combine(dataDir, "savedata.json"), JsonUtility.ToJson(data));
        }

        // From the title through the main menu's mission list to the mission row ROW (MissionRow1, MissionRowFree, ...).
        protected void OpenMission(string row)
        {
            Run("wait 1", "tap StartButton", "wait 1", "tap MissionButton", "wait 1", "tap " + row);
        }

        protected void Run(params string[] commands)
        {
            foreach (var c in commands) Host.Program.Execute(c);
        }

        protected static bool Loaded(string scene)
        {
            return Enumerable.Range(0, SceneManager.sceneCount).Any(i => SceneManager.GetSceneAt(i).name == scene);
        }

        public void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
        }
    }

    public class StartTests : GameRun
    {
        [Fact]
        public void StartReachesTitleWithInitSceneSingletons()
        {
            Start();
            Run("wait 2");
            Assert.True(Loaded("Title"));
            Assert.NotNull(SingletonMonoBehaviour<TSaveDataManager>.Instance);
        }
    }
}
