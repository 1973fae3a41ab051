// GameStage's people: student and teacher prefabs (SimpleAI and its parts), the police, action points, a chair and the school day.
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using Invector;
using UnityEngine;
using Sex = SimpleAIAction.ActionTarget;
using State = SimpleAI.STATE;

namespace Host
{
    // Stands in for the NPC's Behavior Designer tree and animator controller assets: the tree gets its tasks on Awake;
    // an action clip ends after its length (the phone call's with the call), a fallen body lies 2 s, then gets up or, dead, is knocked down for good.
    class NpcAssets : MonoBehaviour
    {
        /// <summary>
        /// The ATK_ID value NpcTree passes to DoAnimation when an NPC is angry at the player. When
        /// an Action clip with this id runs to its end, Update sends CallThePolice.
        /// </summary>
        public const int PhoneCall = 9;
        SimpleAI ai;

        /// <summary>
        /// SchoolNpc adds SimpleAI and BehaviorTree to the prefab before this component, so both
        /// lookups find a component on the same object. Exactly one NpcTree is appended to the
        /// tree's task list.
        /// </summary>
        void Awake()
        {
            ai = GetComponent<SimpleAI>();
            GetComponent<BehaviorTree>().tasks.Add(new NpcTree());
        }

        /// <summary>
        /// A small per-frame state machine on animator layer 0. The ragdoll branch is checked
        /// first, so a fallen NPC never starts or ends an action clip.
        /// </summary>
        void Update()
        {
            var a = ai.animator;
            // With no animator assigned yet, the whole frame is skipped.
            if (a == null) return;
            var s = a.GetCurrentAnimatorStateInfo(0);
            // normalizedTime reaches 1 when the clip has played once through. SchoolNpc sets
            // Action to 3 s and Down to 2 s, so those are the waits measured here.
            bool end = s.normalizedTime >= 1f;
            if (ai.ragdolled)
            {
                // Once Down has finished, a positive currentHealth leads to GetUp, and zero or
                // less to KnockDown. While ragdolled stays set, any other state, GetUp included,
                // is sent back to Down.
                if (s.IsName("Down") && end) a.Play(ai.currentHealth > 0 ? "GetUp" : "KnockDown");
                else if (!s.IsName("Down") && !s.IsName("KnockDown")) a.Play("Down");
                return;
            }
            // A nonzero ATK_ID means an action is requested, and Action is played once the
            // animator is not already in it. This method never resets ATK_ID, so if nothing else
            // clears it, the frame after Locomotion starts Action again.
            int act = a.GetInteger("ATK_ID");
            if (act != 0 && !s.IsName("Action")) a.Play("Action");
            else if (s.IsName("Action") && (end || act == 0))
            {
                // The police call needs both conditions: the clip must reach its end and the id
                // must be PhoneCall. If ATK_ID is cleared to 0 early, the NPC returns to
                // Locomotion with no call. SendMessage goes to every MonoBehaviour on the
                // animator's GameObject.
                if (end && act == PhoneCall) a.SendMessage("CallThePolice");
                a.Play("Locomotion");
            }
        }
    }

    // The tree: hurt, it waits; fleeing, it runs from the danger; walking, it wanders from waypoint to waypoint; with a
    // target (its school object, or the player once angry) it goes there, then uses the object or phones the police.
    class NpcTree : ParentTask
    {
        /// <summary>
        /// Resolved in OnAwake. map can be null, and then walking NPCs keep whatever destination
        /// the agent already has.
        /// </summary>
        SimpleAI ai;
        NavMeshAgent agent;
        WayPointMap map;
        /// <summary>
        /// These subtasks act as condition checks and actions that OnUpdate calls directly in a
        /// fixed priority, rather than tasks the tree schedules on its own.
        /// </summary>
        readonly TakeDamage hurt = new TakeDamage();
        readonly StateCheck flee = new StateCheck { checkState = State.FLEE }, walk = new StateCheck { checkState = State.WALK },
            way = new StateCheck { checkState = State.WAYPOINT }, target = new StateCheck { checkState = State.TARGET };
        readonly StateChange use = new StateChange { changeState = State.TARGET_ACTION };
        /// <summary>
        /// The movement task has its own SharedGameObject target and stops within 1.2 m of it. It
        /// gets no SharedSimpleAI in OnAwake.
        /// </summary>
        readonly TargetMovelSimpleAI go = new TargetMovelSimpleAI { wayPoint = new SharedGameObject(), goalDistance = 1.2f };

        public NpcTree() { children.AddRange(new Task[] { hurt, flee, walk, way, target, use, go }); }

        /// <summary>
        /// One SharedSimpleAI instance is assigned to all six state tasks, so they all read the
        /// same SimpleAI.
        /// </summary>
        public override void OnAwake()
        {
            ai = GetComponent<SimpleAI>();
            agent = GetComponent<NavMeshAgent>();
            map = Object.FindObjectOfType<WayPointMap>();
            hurt.ai = flee.ai = walk.ai = way.ai = target.ai = use.ai = new SharedSimpleAI { Value = ai };
        }

        /// <summary>
        /// Priority order: a disabled agent or damage in progress means the NPC just waits. Fleeing
        /// comes next, then walking or waypoint wandering, then heading for a target. The method
        /// returns Running every frame, so the tree never finishes.
        /// </summary>
        public override TaskStatus OnUpdate()
        {
            // Thanks to short-circuiting, hurt is not evaluated at all while the agent is
            // disabled.
            if (!agent.enabled || hurt.OnUpdate() == TaskStatus.Success) return TaskStatus.Running;
            if (flee.OnUpdate() == TaskStatus.Success)
            {
                agent.speed = 3f;
                // The destination is 3 m further along the line from the danger through the NPC,
                // and it is recomputed every frame, so the NPC keeps moving away. For example,
                // with the NPC at (0,0,0) and the danger at (0,0,-2), the destination is (0,0,3).
                // fleeTarget must not be null.
                agent.SetDestination(transform.position + (transform.position - ai.fleeTarget.position).normalized * 3f);
            }
            else if (walk.OnUpdate() == TaskStatus.Success || way.OnUpdate() == TaskStatus.Success)
            {
                agent.speed = 1.2f;
                // Only near the end of the current path is a new random waypoint chosen. An offset
                // of up to ±2 m on x and z spreads NPCs around the same point.
                if (map != null && agent.remainingDistance < 0.5f)
                    agent.SetDestination(map.GetRandomData().point.transform.position + new Vector3(Random.Range(-2f, 2f), 0, Random.Range(-2f, 2f)));
            }
            else if (target.OnUpdate() == TaskStatus.Success)
            {
                // Anger at the player overrides the school object. With neither a target item nor
                // anger, the NPC waits in this state.
                var goal = ai.isHateMax ? ObjectManager.Instance.player.gameObject : ai.targetPointItem != null ? ai.targetPointItem.item : null;
                if (goal == null) return TaskStatus.Running;
                // A new goal is assigned and the movement task restarted. If the goal is
                // unchanged, the task keeps its progress.
                if (go.wayPoint.Value != goal) { go.wayPoint.Value = goal; go.OnStart(); }
                if (go.OnUpdate() != TaskStatus.Success) return TaskStatus.Running;
                // Clearing the target makes the next goal count as new, even the same object, so
                // OnStart runs again next time.
                go.wayPoint.Value = null;
                // An angry NPC plays the phone-call action, and NpcAssets raises CallThePolice
                // when that clip ends. Otherwise the item's action runs and the state changes to
                // TARGET_ACTION.
                if (ai.isHateMax) ai.DoAnimation(NpcAssets.PhoneCall);
                else { ai.DoTargetItemAction(); use.OnUpdate(); }
            }
            return TaskStatus.Running;
        }
    }

    // Stands in for the effect prefab's auto-destruct.
    class EffectLife : MonoBehaviour
    {
        /// <summary>
        /// Put on the SoulHit prefab, so each spawned instance removes itself 1 s after it starts.
        /// </summary>
        void Start() { Destroy(gameObject, 1f); }
    }

    public static partial class Scenes
    {
        /// <summary>
        /// Needs the objects Scene_GameStage creates (CreateNPC, GameScene, WayPointMap) to exist
        /// already. Any FindObjectOfType that returns null here fails on the next member access.
        /// </summary>
        static void Stage_Npc()
        {
            var soul = Engine.Prefab("SoulEffect").AddComponent<SoulEffect>();
            // A single key with value 1 makes both curves constant at 1.
            soul.curve = soul.curveSmooth = new AnimationCurve(new Keyframe(0, 1));
            soul.deleteEffect = Engine.Prefab("SoulHit");
            soul.deleteEffect.AddComponent<EffectLife>();
            soul.distance = 1f;
            var create = Object.FindObjectOfType<CreateNPC>();
            // The two student prefabs and the one teacher prefab all share the same soul effect
            // prefab.
            create.npcObjects = new[] { SchoolNpc("Student", false, Sex.MEN, soul.gameObject), SchoolNpc("StudentGirl", false, Sex.WOMEN, soul.gameObject) };
            create.npcTeacher = new[] { SchoolNpc("Teacher", true, Sex.MEN, soul.gameObject) };
            Object.FindObjectOfType<GameScene>().policePrefab = Police();

            var map = Object.FindObjectOfType<WayPointMap>();
            foreach (var d in map.dataList)
            {
                // Each action point is a trigger sphere placed at its waypoint (local offset
                // zero), with a 2 m radius.
                var point = Box<SphereCollider>(Place("ActionPoint", d.point, 0, 0, 0), 0, 0, 0, true);
                point.radius = 2f;
                // Two choices per point: group 1 shows the KetaiDenwa item, and group 2 turns the
                // NPC toward the point's transform with a 0.5 s tween.
                point.gameObject.AddComponent<SimpleAIAction>().data = new List<ActionData> {
                    new ActionData { actionID = 1, actionGroupeID = 1, showItemID = ActionData.ShowItem.KetaiDenwa },
                    new ActionData { actionID = 2, actionGroupeID = 2, lookMe = true, actionTransform = d.point.transform, useTween = true, moveTweenTime = 0.5f } };
            }

            // The chair stands at world (3,0,3) and is its own item. Action 20 tweens the NPC to
            // the Seat child, 0.5 m above the chair.
            var chair = Place("Chair", null, 3, 0, 3).AddComponent<SchoolObject>();
            chair.item = chair.gameObject;
            chair.itemType = SchoolObjectManager.ObjectType.CHAIR;
            chair.actionData = new ActionData { actionID = 20, useTween = true, moveTweenTime = 0.5f, actionTransform = Place("Seat", chair.gameObject, 0, 0.5f, 0).transform };
            // A single class event, from 8:02 to 8:30, aimed at CHAIR objects and opened with the
            // Chime sound.
            Object.FindObjectOfType<SchoolScheduleManager>().scheduleList.Add(new SchoolScheduleData {
                eventID = 1, startHour = 8, startMin = 2, endHour = 8, endMin = 30, eventType = SchoolObjectManager.ObjectType.CHAIR, info = "Class", startSoundName = "Chime" });
        }

        // A student or teacher: body bones, physics, agent, SimpleAI with sensor, neighbour list and puppet, its talk, voices, tree and body.
        static GameObject SchoolNpc(string name, bool teacher, Sex sex, GameObject soul)
        {
            var p = Engine.Prefab(name);
            p.tag = "Enemy";
            var anim = p.AddComponent<Animator>();
            // ActionEndSend is attached to the Action state, the same state NpcAssets plays for
            // every action id.
            anim.AddBehaviour(ScriptableObject.CreateInstance<ActionEndSend>(), "Action");
            // GetUp and KnockDown each get their own SimpleRagdollReset with the same two flag
            // names. They differ only in the method they call: ResetSimpleRagdoll after getting
            // up, KnockDownComplate after the final knock-down.
            foreach (var state in new[] { "GetUp", "KnockDown" })
            {
                var reset = ScriptableObject.CreateInstance<SimpleRagdollReset>();
                reset.flagName = new[] { "GetUpFromBack", "GetUpFromBelly" };
                reset.callName = state == "GetUp" ? "ResetSimpleRagdoll" : "KnockDownComplate";
                anim.AddBehaviour(reset, state);
            }
            anim.SetStateLength("Action", 3f);
            anim.SetStateLength("Down", 2f);
            p.AddComponent<Rigidbody>();
            var cap = p.AddComponent<CapsuleCollider>();
            cap.center = Vector3.up;
            cap.radius = 0.3f;
            var nav = p.AddComponent<NavMeshAgent>();
            nav.speed = 1.2f;
            // The hips sit 1 m up on a kinematic body. That body is passed to SimpleAI and also
            // listed in HagManager's noGravityTarget.
            var hips = Place("Hips", p, 0, 1, 0);
            var hipsRig = hips.AddComponent<Rigidbody>();
            hipsRig.isKinematic = true;
            hips.AddComponent<SphereCollider>().radius = 0.2f;
            // The skeleton chain is Hips, Spine, Chest, then Head 0.5 m above the chest, with both
            // hands under the chest.
            var chest = MenuObj("Chest", MenuObj("Spine", hips));
            Place("Head", chest, 0, 0.5f, 0);
            var hands = new[] { MenuObj("LeftHand", chest).transform, MenuObj("RightHand", chest).transform };

            var ai = p.AddComponent<SimpleAI>();
            ai.maxHealth = teacher ? 100 : 50;
            ai.isTeacher = teacher;
            ai.sex = sex;
            ai.itemList = new ActionItemList();
            ai.useAction = true;
            // A trigger sphere at hip height with the default radius. It is also HagManager's
            // deleteTransform.
            ai.actionSensor = Box<SphereCollider>(Place("ActionSensor", p, 0, 1, 0), 0, 0, 0, true);
            var area = MenuObj("AreaAIList", p);
            // The neighbour area's trigger has an 8 m radius, and the object starts inactive.
            Box<SphereCollider>(area, 0, 0, 0, true).radius = 8f;
            ai.aal = area.AddComponent<AreaAIList>();
            area.SetActive(false);
            ai.soulEffectPrefab = soul;
            ai.hipsRig = hipsRig;
            var puppet = MenuObj("PuppetMaster", p);
            puppet.AddComponent<RootMotion.Dynamics.PuppetMaster>().mode = RootMotion.Dynamics.PuppetMaster.Mode.Disabled;
            puppet.AddComponent<RootMotion.Dynamics.BehaviourPuppet>();
            p.AddComponent<SimpleRagdoll>();

            var talk = p.AddComponent<TalkData>();
            talk.simpleFleeText = new[] { 1, 2, 3 };
            talk.deadText = new[] { 4, 5 };
            talk.callPolice = new[] { 6, 7 };
            talk.simpleKillText = new[] { 8, 9 };
            talk.actionText = new List<ActionTalkData>();
            // The array holds flat (actionID, textID) pairs read two at a time: 1→10, 2→11, 100→1,
            // 101→2, 102→3, 103→1. An odd length would overrun on the last i + 1.
            int[] said = { 1, 10, 2, 11, 100, 1, 101, 2, 102, 3, 103, 1 };
            for (int i = 0; i < said.Length; i += 2) talk.actionText.Add(new ActionTalkData { actionID = said[i], textID = said[i + 1] });
            var voice = p.AddComponent<VoiceSetting>();
            // Voice names come from the prefab name, for example "StudentGirlDamage" and
            // "StudentGirlDead".
            voice.takeDamageVoice = new[] { name + "Damage" };
            voice.deadDamageVoice = new[] { name + "Dead" };
            p.AddComponent<BehaviorTree>();
            p.AddComponent<NpcAssets>();
            var c = p.AddComponent<CullingAnimSetting>();
            c.ai = ai;
            c.go = p;
            c.anim = anim;
            c.nav = nav;
            // Default and hidden speed copy the agent's 1.2, and flee speed is 3. These match the
            // speeds NpcTree sets for walking and fleeing.
            c.defaultSpeed = c.hideSpeed = nav.speed;
            c.fleeSpeed = 3f;

            var hag = MenuObj("Body", p).AddComponent<HagManager>();
            hag.noGravityTarget = new[] { hipsRig };
            hag.leftHand = hands[0];
            hag.rightHand = hands[1];
            hag.layerID = LayerMask.NameToLayer("Ignore Ragdoll");
            hag.hagTransform = hag.transform;
            hag.resetTransform = new Transform[0];
            hag.deleteTransform = new[] { ai.actionSensor.transform };
            return p;
        }

        // The police GameScene sends after the player: an Invector AI that chases and hits the player.
        static GameObject Police()
        {
            var p = Engine.Prefab("Police");
            p.tag = "Enemy";
            p.AddComponent<Animator>();
            // The police body is kinematic and runs at 3. Its melee hits only objects tagged
            // Player, and it has 150 health.
            p.AddComponent<Rigidbody>().isKinematic = true;
            p.AddComponent<CapsuleCollider>().center = Vector3.up;
            p.AddComponent<NavMeshAgent>().speed = 3f;
            p.AddComponent<vMeleeManager>().hitProperties.hitDamageTags = new List<string> { "Player" };
            p.AddComponent<v_AIController>().maxHealth = 150;
            return p;
        }
    }
}
