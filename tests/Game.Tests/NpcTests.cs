using System.Linq;
using UnityEngine;
using VikingCrewTools;
using Xunit;
using State = SimpleAI.STATE;

namespace Game.Tests
{
    public class NpcTests : GameRun
    {
        static SimpleAI[] Npcs() { return Object.FindObjectsOfType<SimpleAI>(); }

        static string[] Bubbles() { return Object.FindObjectsOfType<SpeechbubbleBehaviour>().Select(b => b.text).ToArray(); }

        void Play()
        {
            Save(new SaveData { tutorialID = 1 });
            Start();
            Run("wait 1", "tap StartButton", "wait 1", "tap MissionButton", "wait 1", "tap MissionRow1", "wait 6");
        }

        // The player stands just behind the NPC and punches.
        void Punch(SimpleAI ai)
        {
            ObjectManager.Instance.player.transform.position = ai.transform.position - ai.transform.forward;
            Run("press Attack");
        }

        [Fact]
        public void StudentsFleeWhenHitAndDieCountedLeavingABody()
        {
            Play();
            var npcs = Npcs();
            Assert.Equal(20, npcs.Count(n => !n.isTeacher));
            Assert.Equal(5, npcs.Count(n => n.isTeacher));
            Assert.Contains(npcs, n => n.transform.position.magnitude < 27f);

            var a = npcs.First(n => !n.isTeacher && n.currentState == State.WALK);
            Punch(a);
            Assert.Equal(State.FLEE, a.currentState);
            Assert.Equal(40f, a.currentHealth);
            Run("wait 0.1");
            Assert.Contains(Bubbles(), t => t == "Help!" || t == "Run!" || t == "Somebody stop him!");
            Run("wait 3");
            Assert.Equal(State.WALK, a.currentState);

            MissionJudge.Instance.useManualCouint = true;
            var b = Npcs().First(n => !n.isTeacher && n != a && n.currentState == State.WALK);
            string name = b.name;
            for (int i = 0; i < 5; i++) Punch(b);
            Run("wait 0.1");
            Assert.Equal(State.DEAD, b.currentState);
            Assert.Contains(Bubbles(), t => t == "Ugh..." || t == "I can't... go on...");
            Assert.NotNull(Object.FindObjectOfType<SoulEffect>());
            Assert.Equal(1, TSaveDataManager.Instance.data.totalKill);
            Assert.Equal("Find the Gym 1/1", ObjectManager.Instance.player.hud.currentText);
            Run("wait 3");
            Assert.True(b == null);
            var body = GameObject.Find(name);
            Assert.Null(body.GetComponent<Invector.vCharacter>());
            Assert.Equal("DragBody", body.GetComponentInChildren<HagManager>().tag);
        }
    }
}
