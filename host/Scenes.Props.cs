// Downed bodies, vehicles and moving props: the player's parts they use, and one of each in the free mission,
// in rows along z at x = -36..-44 (away from the start).
using FSG.MeshAnimator;
using Invector;
using Invector.CharacterController;
using RootMotion.FinalIK;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // Player: speed/stop-distance changer, hag slot, full-body IK, and the weapon hand in the Player layer.
        static void Player_Props()
        {
            // GameObject.Find matches only an active object with this exact name, and every line
            // below uses the result without a null check. Player_Avatar looks up the same object
            // by name.
            var pl = GameObject.Find("3rdPersonController");
            // The speed and stop-distance changer is pointed at the third-person controller on the
            // same object.
            pl.AddComponent<vChangeParams>().target = pl.GetComponent<vThirdPersonController>();
            // HagSlot is made under the player with the offsets 0, 1, 0.5 passed to Place. Its
            // transform becomes the slot that HagSetting uses.
            pl.AddComponent<HagSetting>().hagSetTransform = Place("HagSlot", pl, 0, 1, 0.5f).transform;
            pl.AddComponent<FullBodyBipedIK>();
            // The right-hand bone's own GameObject gets the player's layer, so the hand shares the
            // player's layer number.
            pl.GetComponent<Animator>().GetBoneTransform(HumanBodyBones.RightHand).gameObject.layer = pl.layer;
        }

        static void MissionFree_Props()
        {
            // z 0: a downed body, and the cart that loads bodies while held (AutoNokkete) with the arrow over it.
            var body = Place("DownedBody", null, -40, 0, 0);
            // Unity throws when a tag is not defined in the project, so "Enemy" must exist there.
            body.tag = "Enemy";
            // HagManager sits on a child of the body, and its root points back at the body itself.
            var hag = Place("Hag", body, 0, 0.3f, 0).AddComponent<HagManager>();
            hag.root = body;
            hag.layerID = LayerMask.NameToLayer("Ignore Ragdoll");
            // The hag pose must be set before resetTransform below, because that array copies this
            // field.
            hag.hagTransform = Place("HagPose", hag.gameObject, 0, 0.5f, 0.3f).transform;
            hag.leftHand = Place("LeftGrip", body, -0.2f, 1, 0).transform;
            hag.rightHand = Place("RightGrip", body, 0.2f, 1, 0).transform;
            // An empty array is given here rather than leaving the field null.
            hag.noGravityTarget = new Rigidbody[0];
            // The reset list holds exactly one entry, the HagPose transform created above.
            hag.resetTransform = new[] { hag.hagTransform };
            hag.deleteTransform = new[] { Place("Cap", body, 0, 1.8f, 0).transform };
            var cart = Place("Cart", null, -37, 0, 0);
            // The vcm lookup below reads vCollectableMelee from the cart with GetComponent, which
            // returns null unless the cart already has one, so this call stays first.
            Weapon(cart);
            var an = cart.AddComponent<AutoNokkete>();
            an.target = Place("Load", cart, 0, 0.5f, 0.5f).transform;
            an.vcm = cart.GetComponent<vCollectableMelee>();
            // The cart's capacity is set to 3.
            an.capacity = 3;
            var fik = cart.AddComponent<FIKHoldHandItem>();
            fik.leftHandPostion = Place("LeftHandle", cart, -0.3f, 1, -0.5f).transform;
            fik.rightHandPostion = Place("RightHandle", cart, 0.3f, 1, -0.5f).transform;
            // AddComponent returns the new CCDIK, so CCDObject is linked to the solver on the same
            // cart in one statement.
            cart.AddComponent<CCDObject>().ccd = cart.AddComponent<CCDIK>();
            // The arrow shares the cart's x of -37 and sits 2 higher, and the offset below adds
            // another 2 up.
            var arrow = Place("CartArrow", null, -37, 2, 0).AddComponent<TargetArrow>();
            arrow.gameObject.AddComponent<MeshRenderer>();
            arrow.target = cart.transform;
            arrow.offset = Vector3.up * 2;

            // z 6: the animal to ride (its animation mirrors the broom while nobody rides); z 12: a broom wandering in place
            // until caught, speeding its holder up.
            var broom = Place("WanderingBroom", null, -38, 0, 12);
            Weapon(broom);
            broom.AddComponent<Animator>();
            var wm = broom.AddComponent<WeaponMoveItem>();
            // With these values, randomRange is 0.5, the extra move speed is 8, and the stop
            // distance is 0.1.
            wm.randomRange = 0.5f;
            wm.useExtraMoveSpeed = true;
            wm.extraMoveSpeed = 8;
            wm.useStopMoveDistance = true;
            wm.stopMoveDistance = 0.1f;
            // The animal stands at z 6 even though it is created after the broom at z 12.
            var animal = Place("Animal", null, -38, 0, 6);
            Weapon(animal);
            var av = animal.AddComponent<AnimalVehicle>();
            av.rootBody = animal.transform;
            av.anim = animal.AddComponent<Animator>();
            av.wmi = wm;
            var ride = animal.AddComponent<FIKHoldHandItem>();
            // ROOT is picked instead of hand positions; the feet and body targets below are the
            // ones filled in.
            ride.setpos = FIKHoldHandItem.SetPostion.ROOT;
            ride.leftFootPostion = Place("LeftStirrup", animal, -0.4f, 0.5f, 0).transform;
            ride.rightFootPostion = Place("RightStirrup", animal, 0.4f, 0.5f, 0).transform;
            ride.bodyPostion = Place("Saddle", animal, 0, 1, 0).transform;
            // FreezTransform goes on the saddle object only, not on the animal.
            ride.bodyPostion.gameObject.AddComponent<FreezTransform>();

            // z 18: the sliding door; z 24: the kiosk (Action: thank you), the stop watch and a label following the animal.
            var door = Place("SlidingDoor", null, -38, 1, 18);
            // The box sizes are passed as 3, 3, 3.
            Box<BoxCollider>(door, 3, 3, 3, true);
            var ad = door.AddComponent<AutoOpenDoor>();
            // The panel sits at the door's own origin, and postion is 1.5.
            ad.target = Place("DoorPanel", door, 0, 0, 0).transform;
            ad.postion = 1.5f;
            var kiosk = Place("Kiosk", null, -38, 0, 24);
            Box<BoxCollider>(kiosk, 2, 2, 2, true);
            var shop = kiosk.AddComponent<SimplePlayAnimBaiten>();
            shop.anim = kiosk.AddComponent<Animator>();
            var act = kiosk.AddComponent<vTriggerActionCustom>();
            // sendMessageName names what is called on sendCallObject, which is the kiosk itself,
            // where the Animator created above also sits.
            act.sendCallObject = kiosk;
            act.sendMessageName = "PlayThankYou";
            act.actionTextID = 25;
            var ui = MenuObj("PropsUI", null);
            var sw = ui.AddComponent<StopWatch>();
            sw.text = MenuLabel("StopWatch", ui);
            sw.paused = false;
            var follow = MenuLabel("AnimalLabel", ui).gameObject.AddComponent<TargetCompliance>();
            follow.GetComponent<UILabel>().text = "Animal";
            follow.target = animal;
            // The label follows the animal object's position with the stage size given as 1136 by
            // 640.
            follow.stageWidth = 1136;
            follow.stageHeight = 640;

            // z 30: scene-only pieces: spring hair, a random crowd pose, a mesh swapper, LOD helpers, a low-res camera, a compass.
            var doll = Place("HairDoll", null, -38, 1.5f, 30);
            var bone = Place("HairBone", doll, 0, 0, 0).AddComponent<SpringBone>();
            // The tip hangs 0.3 to the side of the bone, and the head collider sits 0.2 below the
            // doll's origin.
            bone.child = Place("HairTip", bone.gameObject, -0.3f, 0, 0).transform;
            bone.colliders = new MonoBehaviour[] { Place("HeadBall", doll, 0, -0.2f, 0).AddComponent<SpringCollider>() };
            // The manager lists this single bone.
            doll.AddComponent<SpringManager>().springBones = new[] { bone };
            var crowd = Place("Crowd", null, -40, 0, 30);
            var ma = crowd.AddComponent<MeshAnimator>();
            // Two MeshAnimation assets are created in memory with no data loaded into them.
            ma.animations = new[] { ScriptableObject.CreateInstance<MeshAnimation>(), ScriptableObject.CreateInstance<MeshAnimation>() };
            var rma = crowd.AddComponent<RandomMeshAnim>();
            rma.meshAnim = ma;
            // There are two candidate rotations, none and 180 degrees about y.
            rma.rotateList = new[] { Vector3.zero, new Vector3(0, 180, 0) };
            // This one statement places Mannequin, adds SkinnedMeshUpdater to it, then adds a
            // MannequinMesh child that carries the SkinnedMeshRenderer.
            MenuObj("MannequinMesh", Place("Mannequin", null, -42, 0, 30).AddComponent<SkinnedMeshUpdater>().gameObject).AddComponent<SkinnedMeshRenderer>();
            var tree = Place("LODTree", null, -44, 0, 30);
            tree.AddComponent<SimpleLODShowInfo>().lodSwitcher = tree.AddComponent<LODSwitcher>();
            tree.AddComponent<SimpleLODTredMill>();
            var low = Place("LowResCamera", null, -38, 3, 36);
            // The Camera is added before LowResolutionCamera, on the same object.
            low.AddComponent<Camera>();
            low.AddComponent<LowResolutionCamera>();
            var compass = Place("Compass", null, -40, 1, 36).AddComponent<CompassNav>();
            // The compass needs the door built earlier in this method as its destination.
            compass.destination = door.transform;
            compass.startTransform = Place("Needle", compass.gameObject, 0, 0, 0).transform;
        }
    }
}
