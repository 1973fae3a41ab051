/*
 * Opens mission 1 and follows the cutscene scene through its timed sections. The opening section
 * must end within 1.6 s and hand over to Cutscene1. Cutscene1 is checked for a look-at IK weight
 * above zero while it plays and for freeing the player once it ends. Each of the Kick and Goal
 * sections, started directly, must keep the player locked until just under 2 s and release them by
 * 2.1 s. Kick alone drives the right-foot effector to full weight.
 */
using RootMotion.FinalIK;
using Slate;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CutsceneTests : GameRun
    {
        [Fact]
        public void OpeningAsksForTheStartSectionThenEachSectionPlaysItsOwnLengthAndFreesThePlayer()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            OpenMission("MissionRow1");
            while (!Loaded("CutScene")) Engine.Step();
            Engine.Step();
            var opening = GameObject.Find("OpeningCutscene").GetComponent<Cutscene>();
            var cut = GameObject.Find("Cutscene1").GetComponent<Cutscene>();
            var player = ObjectManager.Instance.player;
            // Locks movement by hand so that the later assertion shows the cutscene itself
            // released it.
            player.lockMovement = true;
            Assert.True(opening.isActive);
            Run("wait 1.6");
            Assert.False(opening.isActive);
            Assert.True(cut.isActive);
            Assert.True(player.GetComponent<LookAtIK>().solver.IKPositionWeight > 0);
            Run("wait 2");
            Assert.False(cut.isActive);
            Assert.False(player.lockMovement);
            foreach (var section in new[] { "Kick", "Goal" })
            {
                player.lockMovement = true;
                CutSceneManager.Instance.Play(section);
                Run("wait 1");
                // At 1 s into a section, Kick holds the right-foot effector at weight 1 and Goal
                // at 0.
                Assert.Equal(section == "Kick" ? 1f : 0f, player.GetComponent<FullBodyBipedIK>().solver.rightFootEffector.positionWeight);
                // At 1.9 s the section is still active and the player still locked; by 2.1 s both
                // must be cleared.
                Run("wait 0.9");
                Assert.True(cut.isActive && player.lockMovement);
                Run("wait 0.2");
                Assert.False(cut.isActive || player.lockMovement);
            }
        }
    }
}
