/*
 * Drives the avatar editor with scripted taps and checks four things. A locked part is not worn by
 * tapping it alone, but it unlocks and is worn once an ad is ready and reports Finished. A second
 * head part replaces the first. Picking a tops part swaps the visible tops object. The head and
 * tops IDs and every unlocked ID are written to savedata.json and applied again when the editor
 * reopens.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;
using State = AvatarManager.AvaterState;

namespace Game.Tests
{
    public class AvatarTests : GameRun
    {
        /// <summary>
        /// Finds the button whose data carries the given part ID and renames it so a scripted tap
        /// can name it; First throws when no such button exists.
        /// </summary>
        static AvatarButton Part(int id)
        {
            var b = Object.FindObjectsOfType<AvatarButton>().First(x => x.data._avterID == id);
            b.name = "Part" + id;
            return b;
        }

        /// <summary>
        /// Lists each worn AvatarItem as "slot:object" and sorts the list, so the comparisons don't
        /// depend on the order the objects are found in.
        /// </summary>
        static string[] Worn() { return Object.FindObjectsOfType<AvatarItem>().Select(i => i.transform.parent.name + ":" + i.name).OrderBy(n => n).ToArray(); }

        [Fact]
        public void PartsUnlockOnlyAfterAFinishedAdAreWornSavedAndReappliedOnReopen()
        {
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap AvatarButton", "wait 2");
            // The hips category button is expected to be absent or inactive before any category is
            // opened.
            Assert.Null(Host.Program.FindActive("HipsButton"));
            Run("tap HeadButton", "wait 0.2");
            Run("tap " + Part(1).name, "wait 0.2");
            Assert.Equal(State.LOCK, Part(1).currentState);
            Assert.NotNull(Host.Program.FindActive("Part1").transform.Find("LockedLabel"));
            Assert.Empty(Worn());
            // These static flags make the next ad ready and report it finished; the finally block
            // clears them so a failing assertion can't leave ads enabled for later tests.
            Advertisement.TestReady = true;
            Advertisement.TestResult = ShowResult.Finished;
            try
            {
                Run("tap Part1", "wait 0.2");
                Assert.Equal(new[] { "Head:SchoolCap(Clone)" }, Worn());
                Run("tap " + Part(2).name, "wait 0.2", "tap PartsBackButton", "tap TopsButton", "wait 0.2");
                Run("tap " + Part(20).name, "wait 0.2");
            }
            finally { Advertisement.TestReady = false; Advertisement.TestResult = null; }
            Assert.Equal(new[] { "Head:BunnyEars(Clone)" }, Worn());
            // Uses != and == rather than Assert.NotNull and Assert.Null, so the GameObject's own
            // equality operator decides.
            Assert.True(Host.Program.FindActive("Tops1") != null && Host.Program.FindActive("Tops0") == null);
            Run("tap AvatarBackButton", "wait 1");
            Assert.True(Loaded("MainMenu"));
            var saved = JsonUtility.FromJson<SaveData>(File.ReadAllText(Path.Combine(dataDir, "savedata.json")));
            Assert.Equal(2, saved.avaterData.headID);
            Assert.Equal(20, saved.avaterData.topsID);
            // Every part unlocked by an ad is kept, in unlock order: 1 and 2 from the head
            // category and 20 from tops.
            Assert.Equal(new[] { 1, 2, 20 }, saved.avatarDataList.Select(a => a.avatarID));
            Run("tap AvatarButton", "wait 2");
            Assert.Equal(new[] { "Head:BunnyEars(Clone)" }, Worn());
            Assert.NotNull(Host.Program.FindActive("Tops1"));
        }
    }
}
