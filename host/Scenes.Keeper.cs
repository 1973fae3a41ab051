// The goalkeeper in Mission06 (KeeperAI, three dive zones, KeeperManager on the goal) and the CutScene's sections, FinalIK clips and starter.
using Invector.CharacterController;
using RootMotion.FinalIK;
using Slate;
using Slate.ActionClips.FinalIK;
using UnityEngine;
using UnityEngine.Events;

namespace Host
{
    public static partial class Scenes
    {
        // The keeper stands before the goal facing the kicker; a zone on each side and one in front make him dive (moveValue < 0: toward the zone).
        static void Mission06_Keeper()
        {
            // The goal and "SBall" must already be in the scene. If either is missing, Find
            // returns null and the next lines throw.
            var goal = GameObject.Find("Goal");
            float gz = goal.transform.position.z;
            var ball = GameObject.Find("SBall");
            ball.GetComponent<KickAttackItem>().moveSpeed = 20;
            ball.GetComponentInChildren<vMeleeWeapon>().damage.attackName = "SBall";
            // The keeper stands one unit in front of the goal. A 180° turn about y makes him face
            // -z.
            var keeper = Place("Keeper", null, 0, 0, gz - 1);
            keeper.tag = "Enemy";
            keeper.transform.rotation = Quaternion.Euler(0, 180, 0);
            var body = keeper.AddComponent<CapsuleCollider>();
            body.center = Vector3.up;
            body.radius = 0.3f;
            // A second box, 1.2 by 2 by 0.6 and centred one unit up, wraps the thin capsule body.
            Box<BoxCollider>(keeper, 1.2f, 2, 0.6f, true).center = Vector3.up;
            var ai = keeper.AddComponent<KeeperAI>();
            ai.anim = keeper.AddComponent<Animator>();
            ai.hand = Place("KeeperHand", keeper, 0, 1.2f, 0.4f).transform;
            ai.moveValue = -1.5f;
            var zones = new[] { KeeperTrigger.Type.LEFT, KeeperTrigger.Type.FRONT, KeeperTrigger.Type.RIGHT };
            for (int i = 0; i < 3; i++)
            {
                // x = 2.1 × (1 − i) puts LEFT at 2.1, FRONT at 0 and RIGHT at −2.1. Facing −z, +x
                // is the keeper's left. All zones sit three units further out than the keeper.
                var z = Place("KeeperZone" + zones[i], null, 2.1f * (1 - i), 1, gz - 4);
                // Widths of 3 and 1.2 make the zones touch without overlapping: left covers x
                // 0.6–3.6, front −0.6–0.6, right −3.6–−0.6.
                Box<BoxCollider>(z, i == 1 ? 1.2f : 3, 4, 1, true);
                var t = z.AddComponent<KeeperTrigger>();
                t.triggerType = zones[i];
                t.keeperAnim = ai.anim;
                t.keeper = keeper.transform;
                t.ai = ai;
                // Only the front trigger is stored on the AI.
                if (i == 1) ai.trigger = t;
            }
            goal.AddComponent<KeeperManager>().ai = ai;
        }

        // Cutscene1: sections Start/Kick/Goal with FinalIK clips on the player (group 1); "CutsceneStarter" plays a short opening, then asks for Start.
        static void CutScene_Sections()
        {
            // The name comes from a newly constructed SaveData, so it is that field's initial
            // value.
            var cut = GameObject.Find(new SaveData().cutSceneName).GetComponent<Cutscene>();
            cut.length = 6;
            // A length of 6 with sections at 0, 2 and 4 gives each section 2 seconds.
            cut.sections = new[] { new Section { name = "Start", time = 0 }, new Section { name = "Kick", time = 2 }, new Section { name = "Goal", time = 4 } };
            var player = Object.FindObjectOfType<vThirdPersonController>();
            // The player must be the actor of group 1, so the cutscene needs at least two groups.
            cut.groups[1].actor = player.gameObject;
            (player.GetComponent<LookAtIK>() ?? player.gameObject.AddComponent<LookAtIK>()).solver.head.transform = ObjectManager.Instance.headTransform;
            (player.GetComponent<FullBodyBipedIK>() ?? player.gameObject.AddComponent<FullBodyBipedIK>()).solver.rightFootEffector.bone = player.transform.Find("Hips/RightLowerLeg/RightFoot");
            var look = MenuObj("LookAtGoal", cut.gameObject).AddComponent<AnimateLookAtIK>();
            look.targetPosition.value = new Vector3(0, 1, 8);
            look.length = 2;
            var kick = MenuObj("KickLeg", cut.gameObject).AddComponent<AnimateFBIKLimb>();
            kick.IKEffector = FullBodyBipedChain.RightLeg;
            kick.IKTarget.position = new Vector3(0, 0.3f, 1.2f);
            // The kick runs from 2 to 4 seconds, matching the "Kick" section.
            kick.startTime = 2;
            kick.length = 2;
            cut.groups[1].clips.AddRange(new ActionClip[] { look, kick });

            var opening = MenuObj("OpeningCutscene", null).AddComponent<Cutscene>();
            opening.length = 1.5f;
            var starter = MenuObj("CutsceneStarter", null).AddComponent<PlayCutsceneOnStart>();
            starter.cutscene = opening;
            // The event must be created before AddListener is called on it.
            starter.onFinish = new UnityEvent();
            // CutSceneManager.instance is read only when the opening finishes, not at setup.
            starter.onFinish.AddListener(() => CutSceneManager.instance.Play("Start"));
        }
    }
}
