// The play scenes: the mission panel's list, Loading, Player, GameStage, one scene per mission row and CutScene.
using System.Linq;
using Invector;
using Invector.CharacterController;
using Slate;
using TextFx;
using UnityEngine;
using UnityEngine.UI;
using Type = MissionTarget.MissionClearType;

namespace Host
{
    // Names each mission row after its mission (MissionRow1.., MissionRowFree) so the host can tap it.
    class MissionRowName : MonoBehaviour
    {
        /// <summary>
        /// Start reads the data MissionUIView already holds. The "free" scene gives
        /// "MissionRowFree"; any other gives its id, so mission 3 becomes "MissionRow3".
        /// </summary>
        void Start()
        {
            var d = GetComponent<MissionUIView>().data;
            name = "MissionRow" + (d._LoadSceneName == "free" ? "Free" : d._MissionID.ToString());
        }
    }

    public static partial class Scenes
    {
        /// <summary>
        /// Position is local to the parent, and a null parent puts the object at world coordinates.
        /// </summary>
        static GameObject Place(string name, GameObject parent, float x, float y, float z)
        {
            var g = MenuObj(name, parent);
            g.transform.localPosition = new Vector3(x, y, z);
            return g;
        }

        /// <summary>
        /// Size is applied only when T is BoxCollider. Sphere callers pass zeros and set radius on
        /// the returned collider themselves.
        /// </summary>
        static T Box<T>(GameObject g, float sx, float sy, float sz, bool trigger) where T : Collider
        {
            var c = g.AddComponent<T>();
            c.isTrigger = trigger;
            var box = c as BoxCollider;
            if (box != null) box.size = new Vector3(sx, sy, sz);
            return c;
        }

        // MainMenu's mission panel: MissionSelectScene, its grid, the row prefab and the back button.
        static void MainMenu_MissionPanel()
        {
            // Needs a MainMenuScene whose missionScene panel is already set.
            var menu = Object.FindObjectOfType<MainMenuScene>();
            var panel = menu.missionScene;
            var ms = panel.AddComponent<MissionSelectScene>();
            ms.menuScene = menu;
            ms.grid = MenuObj("MissionGrid", panel).AddComponent<UIGrid>();
            ms.ucc = ms.grid.gameObject.AddComponent<UICenterOnChild>();
            ms.backButton = MenuButton<NguiButtonRx>("MissionBackButton", panel, 19);
            ms.backSoundName = "back";
            ms.missionStartSoundName = "MissionStart";
            // Every instance of this row prefab renames itself on Start through MissionRowName.
            var row = ms.missionView = Engine.Prefab("MissionRow");
            row.AddComponent<UIButton>();
            var view = row.AddComponent<MissionUIView>();
            view.button = row.AddComponent<NguiButtonRx>();
            view.title = MenuLabel("MissionTitle", row);
            view.info = MenuLabel("MissionInfo", row);
            view.clearIcon = MenuObj("ClearIcon", row).AddComponent<UISprite>();
            row.AddComponent<MissionRowName>();
        }

        // Loading: LoadScene with its panel and bar; the whole view is deleted once play starts.
        static void Scene_Loading()
        {
            var root = MenuObj("LoadingView", null);
            var ls = root.AddComponent<LoadScene>();
            ls.panel = root.AddComponent<UIPanel>();
            ls.loadingBar = MenuObj("LoadingBar", root).AddComponent<UISlider>();
            ls.loadingBar.value = 0f;
            // Two objects are listed for deletion: the loading view and a separate top-level
            // loading camera.
            ls.deleteItems = new[] { root, MenuObj("LoadingCamera", null).AddComponent<Camera>().gameObject };
        }

        // Player: the player character, camera, HUD, touch UI, PlayerScene ("PlayerSystem") and ObjectManager.
        static void Scene_Player()
        {
            var pl = MenuObj("3rdPersonController", null);
            pl.tag = "Player";
            pl.layer = LayerMask.NameToLayer("Player");
            var anim = pl.AddComponent<Animator>();
            var rb = pl.AddComponent<Rigidbody>();
            // A kinematic body with gravity off, so it does not fall on its own.
            rb.isKinematic = true;
            rb.useGravity = false;
            var cap = pl.AddComponent<CapsuleCollider>();
            cap.center = Vector3.up;
            cap.radius = 0.3f;
            var vmm = pl.AddComponent<vMeleeManager>();
            var player = pl.AddComponent<vThirdPersonController>();
            player.animator = anim;
            player._rigidbody = rb;
            player.meleeManager = vmm;
            var hips = Place("Hips", pl, 0, 1, 0);
            var chest = MenuObj("Chest", MenuObj("Spine", hips));
            var head = Place("Head", chest, 0, 0.5f, 0);
            // Each side gets LowerArm and Hand under the chest, and LowerLeg, Foot and Toes under
            // the hips.
            foreach (var side in new[] { "Left", "Right" })
            {
                MenuObj(side + "Hand", MenuObj(side + "LowerArm", chest));
                MenuObj(side + "Toes", MenuObj(side + "Foot", MenuObj(side + "LowerLeg", hips)));
            }
            var skin = MenuObj("Body", pl);
            // Two materials created with a null shader fill the body renderer's slots.
            skin.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material((Shader)null), new Material((Shader)null) };

            var camGo = MenuObj("3rdPersonCamera", null);
            camGo.tag = "MainCamera";
            var cam = camGo.AddComponent<Camera>();
            camGo.AddComponent<v3rdPersonCamera>().target = pl.transform;
            // This reads back the v3rdPersonCamera added on the previous line.
            player.tpCamera = camGo.GetComponent<v3rdPersonCamera>();
            var dcam = camGo.AddComponent<DeadCamera>();
            var camSetting = camGo.AddComponent<LoadCameraSetting>();
            camSetting.fxaa = camGo.AddComponent<FXAA>();
            camSetting.bloom = camGo.AddComponent<UnityStandardAssets.ImageEffects.BloomOptimized>();
            camSetting.ao = camGo.AddComponent<AmplifyOcclusionEffect>();
            camSetting.ace = camGo.AddComponent<AmplifyColorEffect>();
            camSetting.navigator = MenuObj("CompassNavigatorPro", null).AddComponent<CompassNavigatorPro.CompassPro>();
            var pivot = MenuObj("CameraPivot", null).AddComponent<MoveCamera>();
            pivot.target = pl.transform;

            // HUD sliders use a uGUI Canvas on "UI". The buttons and labels below live under the
            // separate "UI Root".
            var ui = MenuObj("UI", null);
            var hud = player.hud = ui.AddComponent<vHUDController>();
            hud.healthSlider = MenuObj("HealthSlider", ui).AddComponent<Slider>();
            hud.staminaSlider = MenuObj("StaminaSlider", ui).AddComponent<Slider>();
            var canvas = ui.AddComponent<Canvas>();

            var stick = MenuObj("MoveJoystick", MenuObj("EasyTouchControlsCanvas", null)).AddComponent<ETCJoystick>();
            MenuObj("PlaylistController", null);
            MenuObj("MasterAudio", null);

            var root = MenuObj("UI Root", null);
            var view = MenuObj("GameUI", root);
            camSetting.fps = MenuObj("FPS", root);
            var ps = MenuObj("PlayerSystem", null).AddComponent<PlayerScene>();
            var b = MenuObj("Buttons", view).AddComponent<ButtonViewChangeParams>();
            b.save = TSaveDataManager.Instance;
            // The buttons container is the component's own object, and every action button is
            // created under it.
            b.buttons = b.gameObject;
            b.ps = ps;
            b.hud = hud;
            b.moveController = stick.gameObject;
            b.equipText = MenuLabel("EquipText", view);
            b.interactableText = MenuLabel("InteractableText", view);
            b.timeText = MenuLabel("TimeText", view);
            b.missionInfo = MenuLabel("MissionInfoLabel", view);
            b.equipRightButton = MenuButton<NguiButtonRx>("EquipRightButton", b.buttons).gameObject;
            b.thorowButton = MenuButton<NguiButtonRx>("ThrowButton", b.buttons).gameObject;
            b.rollButton = MenuButton<NguiButtonRx>("RollButton", b.buttons).gameObject;
            b.parryButton = MenuButton<NguiButtonRx>("ParryButton", b.buttons).gameObject;
            b.defenseButton = MenuButton<NguiButtonRx>("DefenseButton", b.buttons).gameObject;
            b.sprintButton = MenuButton<NguiButtonRx>("SprintButton", b.buttons).gameObject;
            b.jumpButton = MenuButton<NguiButtonRx>("JumpButton", b.buttons).gameObject;
            b.actionButton = MenuButton<NguiButtonRx>("ActionButton", b.buttons).gameObject;
            b.attckButton = MenuButton<NguiButtonRx>("AttackButton", b.buttons).gameObject;
            b.hagDropButton = MenuButton<NguiButtonRx>("HagDropButton", b.buttons).gameObject;
            b.lookButton = MenuButton<NguiButtonRx>("LookButton", b.buttons).gameObject;
            // The settings buttons are children of GameUI rather than Buttons. The same objects
            // are given to both PlayerScene and ButtonViewChangeParams.
            ps.settingButton = MenuButton<NguiButtonRx>("SettingButton", view);
            ps.weaponSettingButton = MenuButton<NguiButtonRx>("WeaponSettingButton", view);
            b.viewSettingButton = ps.settingButton.gameObject;
            b.weaponSettingButton = ps.weaponSettingButton.gameObject;
            ps.canvasView = canvas;
            ps.nguiView = view;
            ps.moveStickView = stick;
            ps.camSetting = camSetting;
            ps.playerVmm = vmm;
            ps.dcam = dcam;
            ps.deadText = MenuLabel("DeadText", root).gameObject;
            ps.deadText.GetComponent<UILabel>().text = "GAME OVER";
            ps.gameOverButtons = MenuObj("GameOverButtons", root);
            ps.retryButton = MenuButton<NguiButtonRx>("RetryButton", ps.gameOverButtons);
            ps.backButton = MenuButton<NguiButtonRx>("BackButton", ps.gameOverButtons);
            ps.snsButton = MenuButton<NguiButtonRx>("ShareButton", ps.gameOverButtons);
            // The share button is one object referenced from both PlayerScene and
            // ButtonViewChangeParams.
            b.snsButton = ps.snsButton.gameObject;

            var om = MenuObj("ObjectManager", null).AddComponent<ObjectManager>();
            om.player = player;
            om.playerAnim = anim;
            om.headTransform = head.transform;
            om.buttons = b;
            om.moveCamera = pivot;
            om.camera = cam;
            om.capture = om.gameObject.AddComponent<ScreenCaptureManager>();
            om.defaultHair = MenuObj("DefaultHair", head);
            om.skinObject = skin;
            om.defaultSkinMaterial = new Material((Shader)null);
            om.missionEffect = Engine.Prefab("MissionEffect");
            // Each tutorial is created inactive with one step, and ObjectManager keeps both.
            om.t1 = PlayTutorial(root, 1, "Move with the stick and follow the arrow to the goal.");
            om.t2 = PlayTutorial(root, 2, "Press attack to beat the target.");
            var fm = om.gameObject.AddComponent<FukidasiTextManager>();
            fm.player = pl.transform;
            fm.mainCam = cam;
            fm.speech = MenuObj("SpeechbubbleManager", null).AddComponent<VikingCrewTools.SpeechbubbleManager>();
            Extras("Player_");
        }

        // An in-play tutorial of one step, shown by GameScene; its next button closes it.
        static TutorialManager PlayTutorial(GameObject root, int id, string text)
        {
            // The step is a child of the tutorial, and showing it means showing the step's own
            // object.
            var t = MenuObj("PlayTutorial" + id, root).AddComponent<TutorialManager>();
            var d = MenuObj("PlayTutorialStep" + id, t.gameObject).AddComponent<TutorialData>();
            MenuLabel("PlayTutorialText" + id, d.gameObject).text = text;
            d.hideItems = new GameObject[0];
            d.showItems = new[] { d.gameObject };
            d.nextTrigger = MenuButton<NguiButtonRx>("PlayTutorialNext" + id, d.gameObject, 20);
            // The lambda captures t, so clicking next deactivates the whole tutorial object, not
            // just the step.
            d.nextTrigger.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => t.gameObject.SetActive(false)));
            t.datalist = new System.Collections.Generic.List<TutorialData> { d };
            t.gameObject.SetActive(false);
            return t;
        }

        // GameStage: ground, GameScene with the mission banner, CreateNPC with start points (its prefabs: Stage_Npc), waypoints, school managers.
        static void Scene_GameStage()
        {
            // A 200 × 1 × 200 solid box centred 0.5 m down, so its top surface lies at y = 0.
            Box<BoxCollider>(Place("Ground", null, 0, -0.5f, 0), 200, 1, 200, false);
            var gs = MenuObj("GameSystem", null).AddComponent<GameScene>();
            gs.playerInitLocation = MenuObj("PlayerStart", null).transform;
            // The police spawn point is 40 m behind the origin.
            gs.policeStartPostion = Place("PoliceStart", null, 0, 0, -40).transform;
            gs.objectCulling = gs.gameObject.AddComponent<CullingGroupSetting>();
            gs.objectCullingVAI = gs.gameObject.AddComponent<CullingGroupSettingv_AI>();
            var canvas = MenuObj("MissionCanvas", null);
            canvas.AddComponent<Canvas>();
            var mt = gs.missionText = MenuObj("MissionText", canvas).AddComponent<MissionText>();
            mt.text = MenuObj("MissionBanner", mt.gameObject).AddComponent<TextFxUGUI>();
            mt.bgimg = MenuObj("MissionBannerBg", mt.gameObject).AddComponent<Image>();

            var npc = MenuObj("CreateNPC", null).AddComponent<CreateNPC>();
            npc.cgs = npc.gameObject.AddComponent<CullingGroupSettingNPC>();
            // Four NPC start points as children of CreateNPC, in order (-20,-20), (-20,20),
            // (20,-20), (20,20) on x and z.
            npc.startPostionList = new[] { -20, 20 }.SelectMany(x => new[] { -20, 20 }.Select(z => Place("NPCStart", npc.gameObject, x, 0, z).transform)).ToList();
            var map = MenuObj("WayPointMap", null).AddComponent<WayPointMap>();
            // Four waypoints on a 30 m square: x = i % 2 * 30 - 15 and z = i / 2 * 30 - 15 give
            // (-15,-15), (15,-15), (-15,15), (15,15). Stage_Npc later puts an action point at each
            // one.
            map.dataList = Enumerable.Range(0, 4).Select(i => new WayPpointData { point = Place("WayPoint" + i, map.gameObject, i % 2 * 30 - 15, 0, i / 2 * 30 - 15) }).ToList();
            var school = MenuObj("SchoolSystem", null);
            school.AddComponent<SchoolObjectManager>();
            school.AddComponent<SchoolScheduleManager>();
            Extras("Stage_");
        }

        // A mission's goal: MissionJudge counting the given targets.
        static void Judge(params MissionTarget[] targets)
        {
            // A call with no arguments gives an empty target list, as in the free mission.
            MenuObj("MissionJudge", null).AddComponent<MissionJudge>().targetList = targets.ToList();
        }

        static MissionTarget Target(GameObject g, Type type)
        {
            var t = g.AddComponent<MissionTarget>();
            t.type = type;
            return t;
        }

        // Mission 1 (Trigger): the gym's entrance straight ahead of the start, with the arrow over it.
        static void Scene_Mission01()
        {
            // The entrance is a 4 × 3 × 2 trigger centred 12 m ahead at 1 m height. The arrow
            // floats 2 m above it, points at it and is linked to the goal.
            var gym = Place("GymEntrance", null, 0, 1, 12);
            Box<BoxCollider>(gym, 4, 3, 2, true);
            var goal = Target(gym, Type.Trigger);
            var arrow = Place("TargetArrow", null, 0, 3, 12).AddComponent<TargetArrow>();
            arrow.gameObject.AddComponent<MeshRenderer>();
            arrow.target = gym.transform;
            arrow.offset = new Vector3(0, 2, 0);
            arrow.mt = goal;
            Judge(goal);
            Extras("Mission01_");
        }

        // Mission 2 (Kill): the bully stands just ahead of the start.
        static void Scene_Mission02()
        {
            // The bully starts at full health, 30 of 30. The Kill target watches this vCharacter.
            var bully = Place("Bully", null, 0, 0, 2);
            bully.tag = "Enemy";
            bully.AddComponent<CapsuleCollider>().center = Vector3.up;
            var ch = bully.AddComponent<vCharacter>();
            ch.maxHealth = 30;
            ch.currentHealth = 30;
            var goal = Target(bully, Type.Kill);
            goal.targetCharacter = ch;
            Judge(goal);
            Extras("Mission02_");
        }

        // A ball (MissionItem 1, kicked by an attack) and the goal it must enter (ItemTrigger 1).
        static void BallAndGoal(string ball, float goalY, float goalZ)
        {
            // The ball rests 1.2 m ahead and 0.5 m up on a dynamic body. Its itemID 1 matches the
            // goal's itemTriggerID 1.
            var b = Place(ball, null, 0, 0.5f, 1.2f);
            b.tag = "Enemy";
            b.AddComponent<SphereCollider>().radius = 0.3f;
            b.AddComponent<Rigidbody>();
            b.AddComponent<MissionItem>().itemID = 1;
            MenuObj("BallHit", b).AddComponent<vMeleeWeapon>();
            b.AddComponent<KickAttackItem>();
            var goal = Place("Goal", null, 0, goalY, goalZ);
            // The goal is a 6 × 4 × 1 trigger. Mission 3 places it at (0,0.5,5) and Mission 6 at
            // (0,1,8).
            Box<BoxCollider>(goal, 6, 4, 1, true);
            var t = Target(goal, Type.ItemTrigger);
            t.itemTriggerID = 1;
            Judge(t);
        }

        static void Scene_Mission03()
        {
            BallAndGoal("Ball", 0.5f, 5);
            Extras("Mission03_");
        }

        // Mission 4 (Destroy): the statue breaks (ExploadItem) under the player's hits.
        static void Scene_Mission04()
        {
            var statue = Place("Statue", null, 0, 0, 2);
            statue.tag = "Enemy";
            Box<BoxCollider>(statue, 1, 2, 1, false);
            // A solid 1 × 2 × 1 box with 30 life.
            statue.AddComponent<ExploadItem>().life = 30;
            Judge(Target(statue, Type.Destroy));
            Extras("Mission04_");
        }

        // Mission 5 (ChildAllDelete): dirt spots down the hallway, each wiped away by the cloth (a ZoukinItem pickup at the start).
        static void Scene_Mission05()
        {
            var spots = MenuObj("DirtSpots", null);
            // Three trigger spots tagged Dirt at z = 3, 5 and 7, all under DirtSpots.
            for (int i = 0; i < 3; i++) Box<BoxCollider>(Place("Dirt", spots, 0, 0, 3 + 2 * i), 1, 1, 1, true).tag = "Dirt";
            var cloth = Place("Zoukin", null, 0, 0, 0.5f);
            // The cloth sits 0.5 m ahead as a kinematic trigger pickup, with a hitBox child
            // holding its melee weapon.
            cloth.AddComponent<vCollectableMelee>().message = "Zoukin";
            cloth.AddComponent<Rigidbody>().isKinematic = true;
            cloth.AddComponent<SphereCollider>().isTrigger = true;
            cloth.AddComponent<ZoukinItem>();
            MenuObj("hitBox", cloth).AddComponent<vMeleeWeapon>();
            var goal = Target(MenuObj("Hallway", null), Type.ChildAllDelete);
            // The goal watches the children of DirtSpots. The Hallway object only carries the
            // target.
            goal.childSurveillanceTarget = spots.transform;
            Judge(goal);
            Extras("Mission05_");
        }

        // Mission 6 (ItemTrigger): the penalty kick; Mission06_Keeper adds the keeper.
        static void Scene_Mission06()
        {
            BallAndGoal("SBall", 1, 8);
            Extras("Mission06_");
        }

        // The free mission: no goal to count.
        static void Scene_free()
        {
            MenuObj("FreeMissionSystem", null).AddComponent<FreeMissionSystem>();
            Judge();
            Extras("MissionFree_");
        }

        // CutScene: the Slate cutscene named by SaveData.cutSceneName and CutSceneManager.
        static void Scene_CutScene()
        {
            // The cutscene object is named with cutSceneName as a fresh SaveData sets it. It has
            // three empty groups and a single "Start" section at time 0.
            var cut = MenuObj(new SaveData().cutSceneName, null).AddComponent<Cutscene>();
            cut.groups = Enumerable.Range(0, 3).Select(i => new CutsceneGroup()).ToList();
            cut.sections = new[] { new Section { name = "Start", time = 0 } };
            MenuObj("CutSceneManager", null).AddComponent<CutSceneManager>().cut = cut;
            Extras("CutScene_");
        }
    }
}
