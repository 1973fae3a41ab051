/*
 * Runs the penalty-kick mission and checks the keeper's two outcomes. PlayPenaltyKick seeds a save
 * with the tutorial done and missions one to five cleared, opens the sixth mission row, waits for
 * it to start and returns the scene's KeeperAI. A straight kick must end in a forward dive that
 * parents the ball to the keeper's hand, with the player's health dropping to zero two seconds
 * later. A kick angled left must draw a right dive, clear the mission and leave the keeper
 * standing still until the player walks up and punches him.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class KeeperTests : GameRun
    {
        KeeperAI PlayPenaltyKick()
        {
            var save = new SaveData { tutorialID = 1 };
            save.clearMissionIDList.AddRange(new[] { 1, 2, 3, 4, 5 });
            Save(save);
            Start();
            OpenMission("MissionRow6");
            Run("wait 6");
            return Object.FindObjectOfType<KeeperAI>();
        }

        [Fact]
        public void KeeperCatchesAStraightKickAndFailsThePlayerTwoSecondsLater()
        {
            var keeper = PlayPenaltyKick();
            Run("press Attack", "wait 0.5");
            Assert.True(keeper.anim.GetCurrentAnimatorStateInfo(0).IsName("FwdDive"));
            Assert.Same(keeper.hand, GameObject.Find("SBall").transform.parent);
            Assert.False(keeper.isDead);
            // Health is still full 1.6 s after the kick and zero at 2.0 s, which pins the failure
            // between those two times.
            Run("wait 1.6");
            Assert.Equal(100f, ObjectManager.Instance.player.currentHealth);
            Run("wait 0.4");
            Assert.Equal(0f, ObjectManager.Instance.player.currentHealth);
            Assert.NotNull(Host.Program.FindActive("DeadText"));
        }

        [Fact]
        public void KickPastTheKeeperScoresStopsHimAndAPunchDownsHim()
        {
            var keeper = PlayPenaltyKick();
            // The 0.04 s push to the left and forward angles the player slightly before Attack, so
            // the ball goes past the diving keeper.
            Run("axis Horizontal -0.35", "axis Vertical 1", "wait 0.04", "axis Horizontal 0", "axis Vertical 0", "press Attack", "wait 0.5");
            Assert.True(keeper.anim.GetCurrentAnimatorStateInfo(0).IsName("RightDive"));
            Assert.False(keeper.hasMove);
            Assert.Null(GameObject.Find("SBall").transform.parent);
            Assert.Equal(GameScene.STATE.CLEAR, GameScene.Instance.currentState);
            Run("wait 1");
            // One second after the goal the keeper stands at x = -1.5, compared to two decimal
            // places.
            Assert.Equal(-1.5f, keeper.transform.position.x, 2);
            Run("axis Vertical 1", "wait 1.3", "axis Vertical 0", "press Attack");
            Assert.True(keeper.isDead);
            Assert.Equal(100f, ObjectManager.Instance.player.currentHealth);
        }
    }
}
