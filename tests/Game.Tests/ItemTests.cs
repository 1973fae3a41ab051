/*
 * Plays the free mission and checks three pickups in turn, teleporting the player beside each one
 * before scripted input. A bat is taken and swung at one target, a chair is taken and thrown at a
 * second, and a gas can is struck so it blows up near a third. Each section ends by asserting that
 * target's remaining health, read through the Health helper.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ItemTests : GameRun
    {
        /// <summary>
        /// Looks the target up by object name, so it throws if no object has that name or the
        /// object has no vCharacter.
        /// </summary>
        static float Health(string name) { return GameObject.Find(name).GetComponent<Invector.vCharacter>().currentHealth; }

        [Fact]
        public void PickedUpBatSwingsRowDamageThrownChairHitsAndGasCanBlastHurtsAround()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            OpenMission("MissionRowFree");
            Run("wait 6");
            var player = ObjectManager.Instance.player;
            Assert.Null(GameObject.Find("GolfClub"));

            player.transform.position = new Vector3(35.5f, 0, 0);
            Run("wait 0.2");
            Assert.Equal("Baseball Bat", Host.Program.FindActive("EquipText").GetComponent<UILabel>().text);
            Run("wait 0.1");
            Assert.NotNull(Host.Program.FindActive("WeaponGetButton"));
            // The brief right push turns the player toward Target1 before the swing; one hit with
            // the bat leaves it at 85.
            Run("press EquipRight", "axis Horizontal 1", "wait 0.5", "axis Horizontal 0", "press Attack");
            Assert.Equal("BaseballBat", player.meleeManager.currentCollectableRA.name);
            Assert.Equal(85f, Health("Target1"));

            player.transform.position = new Vector3(35.5f, 0, 6);
            // After the throw no weapon is held any more, and the chair's hit leaves Target2 at
            // 80.
            Run("wait 0.2", "press EquipRight", "axis Horizontal 1", "wait 0.1", "axis Horizontal 0", "press Throw", "wait 0.6");
            Assert.Null(player.meleeManager.currentCollectableRA);
            Assert.Equal(80f, Health("Target2"));

            player.transform.position = new Vector3(36.5f, 0, 12);
            Run("press Attack", "wait 0.5");
            // The can's body still exists half a second after the attack and is gone a second
            // later, when Target3 has dropped to 60.
            Assert.NotNull(GameObject.Find("CanBody"));
            Run("wait 1");
            Assert.Null(GameObject.Find("CanBody"));
            Assert.Equal(60f, Health("Target3"));
        }
    }
}
