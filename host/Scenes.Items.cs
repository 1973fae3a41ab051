// Weapons and items in play: the weapon prefabs and data the managers hold, the HUD's pickup prompts and buttons, the NPCs'
// knock-back passing, and one of each item in the free mission, in rows along z at x = 36..44 (away from the start).
using System.Collections.Generic;
using System.Linq;
using Exploder;
using Invector;
using Invector.CharacterController;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // A weapon on root: the pickup (vCollectableMelee, kinematic body, trigger), vMeleeWeapon and, to be thrown, a solid
        // "hitBox" child; a ShopItem id adds the row's setup (vCollectableMeleeAutoNameSetting).
        static vMeleeWeapon Weapon(GameObject root, int id = -1, bool thrown = false)
        {
            root.AddComponent<vCollectableMelee>().message = root.name;
            root.AddComponent<Rigidbody>().isKinematic = true;
            var reach = root.AddComponent<SphereCollider>();
            reach.isTrigger = true;
            reach.radius = 1;
            if (id >= 0) root.AddComponent<vCollectableMeleeAutoNameSetting>().weaponID = id;
            if (thrown) Box<BoxCollider>(MenuObj("hitBox", root), 0.3f, 0.3f, 0.3f, false);
            var w = root.AddComponent<vMeleeWeapon>();
            w.isThrowItem = thrown;
            return w;
        }

        // InitScene: WeaponListManager's prefabs (one per ShopItem row, indexed by item ID) and WeaponDataManager's clips and hit effect.
        static void InitScene_Weapons()
        {
            var wd = Object.FindObjectOfType<WeaponDataManager>();
            wd.audioSource = Engine.Prefab("WeaponAudio");
            wd.soundList = new[] { "Hit", "Recoil", "Guard" }.Select(n => new AudioClip { name = n }).ToArray();
            wd.hitEffectList = new[] { Engine.Prefab("HitEffect") };
            var wl = Object.FindObjectOfType<WeaponListManager>();
            var rows = Google2u.ShopItem.Instance.Rows;
            wl.weaponList = new GameObject[rows.Max(r => r._itemID) + 1];
            foreach (var r in rows) Weapon(wl.weaponList[r._itemID] = Engine.Prefab(r._en.Replace(" ", "")), r._itemID);
        }

        // A target that stays put: an Invector AI tagged Enemy that neither looks for the player nor chases.
        static v_AIController Dummy(string name, float x, float z, int health = 100)
        {
            var g = Place(name, null, x, 0, z);
            g.tag = "Enemy";
            g.AddComponent<Animator>();
            g.AddComponent<Rigidbody>().isKinematic = true;
            g.AddComponent<CapsuleCollider>().center = Vector3.up;
            Place("Head", g, 0, 1.6f, 0);
            var ai = g.AddComponent<v_AIController>();
            ai.maxHealth = health;
            ai.chaseSpeed = 0;
            ai.maxDetectDistance = 0;
            return ai;
        }

        // Player: the HUD fills the equip/action labels; the pickup and throw buttons; hits reach damage-taking items.
        static void Player_Items()
        {
            var ps = Object.FindObjectOfType<PlayerScene>();
            var b = Object.FindObjectOfType<ButtonViewChangeParams>();
            var hud = Object.FindObjectOfType<vHUDController>();
            hud.equipText = b.equipText;
            hud.interactableText = b.interactableText;
            hud.itemText = MenuObj("ItemText", hud.gameObject).AddComponent<Text>();
            var get = MenuButton<NguiButtonRx>("WeaponGetButton", b.gameObject);
            get.gameObject.AddComponent<WeapongGetButtonView>().targetText = hud.itemText;
            MenuLabel("WeaponGetLabel", get.gameObject).text = "Get";
            var thr = MenuButton<NguiButtonRx>("WeaponThrowButton", b.gameObject);
            thr.gameObject.AddComponent<WeaponThrowButtonView>().ps = ps;
            MenuLabel("WeaponThrowLabel", thr.gameObject).text = "Throw";
            ps.playerVmm.hitProperties.hitDamageTags.Add("TakeDmgItem");
        }

        // GameStage: the NPCs' ragdoll hips pass their knock-back on (DamageTransmission).
        static void Stage_Weapons()
        {
            var npc = Object.FindObjectOfType<CreateNPC>();
            foreach (var ai in npc.npcObjects.Concat(npc.npcTeacher).Select(p => p.GetComponent<SimpleAI>()).Where(ai => ai != null && ai.hipsRig != null))
            {
                ai.puppetHipRig = ai.hipsRig;
                ai.hipsRig.gameObject.AddComponent<DamageTransmission>().ai = ai;
            }
        }

        static void MissionFree_Items()
        {
            var vmm = Object.FindObjectOfType<vThirdPersonController>().meleeManager;
            // z 0: the bat (row 2) before a target; the golf club (row 4, a shop weapon) stays only once bought.
            Weapon(Place("BaseballBat", null, 36, 0, 0), 2);
            Weapon(Place("GolfClub", null, 36, 0, -3), 4);
            Dummy("Target1", 39, 0);

            // z 6: a chair to throw (ThrowItem on release), a target ahead.
            var chair = Weapon(Place("Chair", null, 36, 0, 6), -1, true);
            chair.damage = new Damage(20, false, false);
            var tis = chair.gameObject.AddComponent<ThrowItemSetting>();
            tis.activeRagdoll = true;
            tis.customAttackName = "ThrowChair";
            Dummy("Target2", 40, 6);

            // z 12: a gas can: a hit arms it, 1 s later its body goes and its blast (TakeDamageObject) hurts the enemies within 3.
            var can = Place("GasCan", null, 38, 0, 12);
            Weapon(can).damage = new Damage(40, false, true);
            can.AddComponent<TakeDamageItem>();
            var cx = can.AddComponent<CausingExplosionItem>();
            cx.hitEffect = Engine.Prefab("Blast");
            cx.exploadDamageRange = 3;
            cx.causingExplosionItemHitTags = new[] { "Enemy" };
            cx.delaySec = 1;
            cx.destroyTarget = MenuObj("CanBody", can);
            cx.soundName = "Explosion";
            Dummy("Target3", 40, 12);

            // z 18: a can to kick: it flies, hurts what it hits and, with no life left, explodes.
            var kick = Place("KickCan", null, 37, 0.5f, 18);
            kick.AddComponent<TakeDamageItem>();
            kick.AddComponent<Rigidbody>();
            Box<BoxCollider>(kick, 0.4f, 0.6f, 0.4f, false);
            MenuObj("hitBox", kick).AddComponent<vMeleeWeapon>().damage = new Damage(30, false, true);
            kick.AddComponent<ExploderObject>();
            var ka = kick.AddComponent<KickAttackItem>();
            ka.life = 10;
            ka.hitSoundName = "Kick";
            Dummy("Target4", 39.5f, 18);

            // z 24: the headgear bomb: swung at an enemy it sticks to its head and explodes 1 s later.
            var hat = Place("Headgear", null, 36, 0, 24);
            var hi = Weapon(hat).gameObject.AddComponent<HeaddressItem>();
            hat.AddComponent<ExploderObject>();
            hat.AddComponent<EffectableItem>().effectPrefab = Engine.Prefab("HatSparks");
            hi.weaponObject = hat;
            hi.effect = Engine.Prefab("HatBlast");
            hi.soundName = "Explosion";
            var head = Dummy("HeadTarget", 38.5f, 24).transform.Find("Head").gameObject;
            head.AddComponent<HeaddressTransform>().headressTransform = Place("HatPose", head, 0, 0.2f, 0).transform;

            // z 30: a fire hurting the enemy in it, put out by the extinguisher's "vsFire" hits.
            var fire = Place("Fire", null, 40, 0, 30);
            fire.AddComponent<TakeDamageItem>();
            var heat = fire.AddComponent<SphereCollider>();
            heat.isTrigger = true;
            heat.radius = 1;
            var fo = fire.AddComponent<FireObject>();
            fo.list = new[] { MenuObj("Flames", fire).AddComponent<ParticleSystem>() };
            fo.destroyEffect = Engine.Prefab("Smoke");
            fo.dmg = new Damage(1, false, false);
            fo.targetTags = new List<string> { "Enemy" };
            fo.life = 20;
            Dummy("Target5", 40, 30, 5000);
            Weapon(Place("Extinguisher", null, 36, 0, 30)).damage = new Damage(10, false, false, null, 0, Vector3.zero, "vsFire");

            // z 36: the batting machine facing +x: every 2 s its "InAttack" state (AnimEventCall) shoots a ball.
            var bm = Place("BattingMachine", null, 36, 0, 36);
            bm.transform.rotation = Quaternion.Euler(0, 90, 0);
            var m = bm.AddComponent<BattingMachine>();
            m.anim = bm.AddComponent<Animator>();
            var shot = ScriptableObject.CreateInstance<AnimEventCall>();
            shot.sendName = "Shot";
            shot.target = AnimEventCall.TARGET.ENTER;
            m.anim.AddBehaviour(shot, "InAttack");
            m.vmm = bm.AddComponent<vMeleeManager>();
            m.weapon = MenuObj("BallDamage", bm).AddComponent<vMeleeWeapon>();
            var s = m.setting = bm.AddComponent<BulletItemSetting>();
            s.startPostion = Place("Muzzle", bm, 0, 1, 1).transform;
            s.fowerdPower = 12;
            s.upPower = 2;
            s.bulletModel = Engine.Prefab("Ball");
            s.bulletModel.AddComponent<Rigidbody>();
            s.bulletModel.AddComponent<SphereCollider>().radius = 0.15f;
            m.bulletStart = true;
            m.intervalTime = 2;
            Dummy("Target6", 40, 36);

            // z 42: a trap that catches the first enemy walking in (one going for the bait, over a banana skin); a scary bell.
            var trap = Place("Trap", null, 38, 0, 42);
            Box<BoxCollider>(trap, 1, 0.5f, 1, true);
            trap.AddComponent<Rigidbody>().isKinematic = true;
            trap.AddComponent<Animator>();
            var ts = trap.AddComponent<TrapItemSetting>();
            ts.traptype = TrapItemSetting.TrapType.THOROW;
            ts.targetPostion = TrapItemSetting.SetPostion.LEFT_FOOT;
            ts.throwID = 1;
            ts.attackAnimName = "Snap";
            ts.deleteTime = 5;
            trap.AddComponent<TrapItem>().Setup(MenuObj("Jaw", trap).AddComponent<vMeleeWeapon>(), ts, trap.AddComponent<vMeleeManager>());
            var chaser = Dummy("Chaser", 42, 42);
            chaser.chaseSpeed = 2;
            chaser.SetManualTarget(Place("Bait", null, 36, 0, 42).transform);
            chaser.currentState = v_AIMotor.AIStates.Chase;
            chaser.gameObject.AddComponent<FullBodyBipedIK>();
            var banana = Place("Banana", null, 40, 0, 42);
            Box<BoxCollider>(banana, 0.5f, 0.2f, 0.5f, true);
            var tumble = banana.AddComponent<TumbleObject>();
            tumble.tags = new[] { "Enemy" };
            tumble.hitSoundName = "Slip";
            tumble.vmw = MenuObj("Peel", banana).AddComponent<vMeleeWeapon>();
            var bell = Place("FleeBell", null, 44, 0, 42);
            bell.AddComponent<SphereCollider>().isTrigger = true;
            bell.AddComponent<FleeSetItem>().vmm = vmm;

            // z 48: the vending machine: Action at it gives a can to throw.
            var vend = Place("VendingMachine", null, 36, 0, 48);
            Box<BoxCollider>(vend, 2, 2, 2, true);
            var vm = vend.AddComponent<VendingMachine>();
            vm.createPostion = Place("Outlet", vend, 1.5f, 0, 0).transform;
            vm.createItem = Engine.Prefab("Juice");
            Weapon(vm.createItem, -1, true);
            vm.soundName = "Vend";
            var act = vend.AddComponent<vTriggerActionCustom>();
            act.sendCallObject = vend;
            act.sendMessageName = "MakeItem";
            act.actionTextID = 25;
            var sum = vend.AddComponent<SummonsItem>();
            sum.summonsTarget = vm.createItem;
            sum.summonsEffect = Engine.Prefab("Pop");

            // z 54: what only other code would start: a tracking bullet homing on a head, magic, particle damage, a murderer.
            var tb = Place("TrackingBullets", null, 36, 1.5f, 54).AddComponent<TrackingBulletManager>();
            tb.bullet = Engine.Prefab("TrackingBullet");
            tb.bullet.AddComponent<TrackingBullet>();
            tb.bulletList = new List<TrackingBullet>();
            var bullet = Place("TrackingBullet", tb.gameObject, 0, 0, 0).AddComponent<TrackingBullet>();
            bullet.gameObject.AddComponent<SphereCollider>().isTrigger = true;
            bullet.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            bullet.trackingTarget = tb.transform;
            var marder = Dummy("Marder", 40, 54);
            bullet.attackTarget = marder.transform.Find("Head");
            bullet.currentState = TrackingBullet.STATE.ATTACK;
            bullet.hitEffect = Engine.Prefab("Spark");
            var me = Place("MagicWand", null, 36, 0, 57).AddComponent<MagicEffect>();
            me.target = Engine.Prefab("MagicCircle");
            me.childName = "Damage";
            me.vmm = vmm;
            MenuObj("Damage", me.target).AddComponent<MagicEffectDamage>();
            var sprinkler = Place("Sprinkler", null, 38, 0, 57);
            sprinkler.AddComponent<ParticleSystem>();
            var pd = sprinkler.AddComponent<ParticleDamage>();
            pd.dmg = new Damage(5, false, false);
            pd.vmm = vmm;
            pd.oneAttack = true;
            marder.tag = "Marder";
            var ms = marder.gameObject.AddComponent<MarderSender>();
            ms.ai = marder;
            ms.marderTarget = marder.transform;
            ms.targetTags = new[] { "Enemy" };
        }
    }
}
