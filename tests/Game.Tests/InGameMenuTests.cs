/*
 * Plays eight seconds into mission 1 and works the in-game menus through scripted taps. The
 * settings view must open and close, hiding the setting button while it is open. The weapon list
 * must refuse a weapon the player's technique is too low for, showing a message instead of
 * equipping it, and equip an allowed one. With health set to zero, the game-over screen replaces
 * the control buttons while timeScale stays at 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class InGameMenuTests : GameRun
    {
        /// <summary>
        /// Looks up a game object by name through the host program; the assertions treat a null
        /// result as absent or inactive.
        /// </summary>
        static GameObject Active(string name) { return Host.Program.FindActive(name); }

        [Fact]
        public void MenuOpensSettingsAndWeaponsEquipsOnlyAllowedWeaponAndShowsGameOver()
        {
            Start();
            OpenMission("MissionRow1");
            Run("wait 8");
            var om = ObjectManager.Instance;
            var vmm = Object.FindObjectOfType<PlayerScene>().playerVmm;
            Assert.True(om.buttons.parryButton.activeSelf);
            Run("tap SettingButton", "wait 0.2");
            Assert.True(Loaded("ViewSetting"));
            Assert.Null(Active("SettingButton"));
            Run("tap ViewBackButton", "wait 0.2");
            Assert.False(Loaded("ViewSetting"));
            Assert.NotNull(Active("SettingButton"));
            Run("tap WeaponSettingButton", "wait 0.2");
            Assert.False(om.moveCamera.inputEnable);
            // Renames the list button for item 3 so the next scripted tap can reach it.
            Object.FindObjectsOfType<NCMBWeaponButton>().First(w => w.data._itemID == 3).name = "IronPipe";
            Run("tap IronPipe", "wait 0.2");
            Assert.False(Loaded("WeaponEquipmentUI"));
            // The refused weapon leaves the right-arm melee slot empty and the weapon UI closed.
            Assert.Null(vmm.currentMeleeWeaponRA);
            Assert.Equal("Your technique is too low for this weapon.", om.player.hud.currentText);
            // The first cloned weapon button is then tapped and the list closed; this equips the
            // bamboo sword and gives camera input back.
            Run("tap WeaponSettingButton", "wait 0.2", "tap WeaponButton(Clone)", "tap WeaponCloseButton", "wait 0.2");
            Assert.False(Loaded("WeaponEquipmentUI"));
            Assert.True(om.moveCamera.inputEnable);
            Assert.StartsWith("BambooSword", vmm.currentCollectableRA.name);
            Assert.True(om.buttons.equipRightButton.activeSelf);
            // Setting health to zero directly triggers the death path without any fighting.
            om.player.currentHealth = 0;
            Run("wait 1.5");
            Assert.NotNull(Active("RetryButton"));
            Assert.NotNull(Active("DeadText"));
            Assert.Null(Active("Buttons"));
            Assert.False(om.player.hud.healthSlider.gameObject.activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
