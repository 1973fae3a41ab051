/*
 * Checks how the NPCs of mission one react to the player. Play seeds a save, opens mission one and
 * returns every SimpleAI. Lone picks a walking student with nobody else close by, and Punch
 * teleports the player behind it and attacks. The first test follows one student that flees after
 * a punch and walks again, then another that dies after five punches. That death leaves a kill
 * count, soul effects and a draggable body. The second test moves a student onto a free action
 * point, punches it into a ragdoll, then zeroes the player's health to check the taunt bubble.
 */
using System.Linq;
using UnityEngine;
using VikingCrewTools;
using Xunit;
using State = SimpleAI.STATE;

namespace Game.Tests
{
    public class NpcTests : GameRun
    {
        /// <summary>
        /// Collects the text of every speech bubble on screen, whoever spoke it.
        /// </summary>
        static string[] Bubbles() { return Object.FindObjectsOfType<SpeechbubbleBehaviour>().Select(b => b.text).ToArray(); }

        SimpleAI[] Play()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            OpenMission("MissionRow1");
            Run("wait 6");
            return Object.FindObjectsOfType<SimpleAI>();
        }

        // A walking student with nobody else within reach of a punch.
        static SimpleAI Lone(SimpleAI[] npcs)
        {
            // Destroyed NPCs compare equal to null in Unity, so they are skipped; First throws if
            // no walking student is more than 3 units from all others.
            return npcs.First(n => n != null && !n.isTeacher && n.currentState == State.WALK
                && npcs.All(m => m == null || m == n || Vector3.Distance(m.transform.position, n.transform.position) > 3f));
        }

        // The player steps just behind the NPC and punches.
        void Punch(SimpleAI ai)
        {
            // forward is a unit vector, so the player lands exactly one unit behind the NPC, on
            // the side opposite its facing.
            ObjectManager.Instance.player.transform.position = ai.transform.position - ai.transform.forward;
            Run("press Attack");
        }

        [Fact]
        public void StudentsFleeWhenHitAndDieCountedLeavingABody()
        {
            var npcs = Play();
            Assert.Equal(20, npcs.Count(n => !n.isTeacher));
            Assert.Equal(5, npcs.Count(n => n.isTeacher));
            Assert.Contains(npcs, n => n.transform.position.magnitude < 27f); // walked off the start points

            var a = Lone(npcs);
            Punch(a);
            Assert.Equal(State.FLEE, a.currentState);
            // One punch leaves the student at 40 health and fleeing; three seconds later it is
            // walking again.
            Assert.Equal(40f, a.currentHealth);
            Run("wait 0.1");
            Assert.Contains(Bubbles(), t => t == "Help!" || t == "Run!" || t == "Somebody stop him!");
            Run("wait 3");
            Assert.Equal(State.WALK, a.currentState);

            MissionJudge.Instance.useManualCouint = true;
            var b = Lone(npcs.Where(n => n != a).ToArray());
            string name = b.name;
            // Five punches in a row, each from directly behind, take the second student to DEAD.
            for (int i = 0; i < 5; i++) Punch(b);
            Run("wait 0.1");
            Assert.Equal(State.DEAD, b.currentState);
            Assert.Contains(Bubbles(), t => t == "Ugh..." || t == "I can't... go on...");
            Assert.NotNull(Object.FindObjectOfType<SoulEffect>());
            Assert.Equal(1, TSaveDataManager.Instance.data.totalKill);
            Assert.Equal("Find the Gym 1/1", ObjectManager.Instance.player.hud.currentText);
            int souls = Object.FindObjectsOfType<SoulEffect>().Length, hits = 0; // each soul's delete effect comes once, when it ends
            // Samples 90 times about 0.034 s apart, roughly 3 s in all, keeping the largest number
            // of SoulHit clones seen at once; it must be at least 1 and no more than the souls
            // counted.
            for (int i = 0; i < 90; i++) { Run("wait 0.034"); hits = System.Math.Max(hits, Object.FindObjectsOfType<Transform>().Count(t => t.name == "SoulHit(Clone)")); }
            Assert.InRange(hits, 1, souls);
            // Unity's equality makes b == null true once the SimpleAI has been destroyed, while an
            // object with the same name stays behind as the body.
            Assert.True(b == null);
            var body = GameObject.Find(name);
            Assert.Null(body.GetComponent<Invector.vCharacter>());
            Assert.Equal("DragBody", body.GetComponentInChildren<HagManager>().tag);
        }

        // An action point is taken (its play-rate test could never pass), a hit during the action ragdolls, and the
        // player's death draws the kill text (the bubble watched the manager instead of the player's health).
        [Fact]
        public void ActionPointTakenHitDuringItRagdollsAndPlayerDeathDrawsKillText()
        {
            Play();
            // Waits up to 5 s, in 0.5 s steps, until at least one action point is unlocked.
            for (int i = 0; i < 10 && Object.FindObjectsOfType<SimpleAIAction>().All(p => p.isLock); i++) Run("wait 0.5");
            var ai = Lone(Object.FindObjectsOfType<SimpleAI>());
            // Placing the student on the first unlocked point is enough for it to enter ACTION
            // within 0.2 s.
            ai.transform.position = Object.FindObjectsOfType<SimpleAIAction>().First(p => !p.isLock).transform.position;
            Run("wait 0.2");
            Assert.Equal(State.ACTION, ai.currentState);
            Punch(ai);
            Assert.True(ai.ragdolled);
            Run("wait 2.5");
            Assert.False(ai.ragdolled);
            Assert.Equal(State.FLEE, ai.currentState);

            // Zeroing the player's health directly brings up one of the taunt lines within 0.1 s.
            ObjectManager.Instance.player.currentHealth = 0;
            Run("wait 0.1");
            Assert.Contains(Bubbles(), t => t == "Serves you right!" || t == "That's what you get!");
        }
    }
}
