// The main menu's scenes: MainMenu (menu, mission, upgrade and skill shop panels) and the UpgradeAlert dialog.
using System.Collections.Generic;
using UnityEngine;
using State = MainMenuScene.MainMenuState;
using Up = UpgradeScene.UpgradeState;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// With worldPositionStays false, the child keeps its local transform under the parent
        /// instead of its world position.
        /// </summary>
        static GameObject MenuObj(string name, GameObject parent)
        {
            var g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent.transform, false);
            return g;
        }

        /// <summary>
        /// A textId of 0 or below adds no TextManagerAutoLabelSet, so the text is left to the
        /// caller.
        /// </summary>
        static UILabel MenuLabel(string name, GameObject parent, int textId = 0)
        {
            var label = MenuObj(name, parent).AddComponent<UILabel>();
            if (textId > 0) label.gameObject.AddComponent<TextManagerAutoLabelSet>().messageID = textId;
            return label;
        }

        /// <summary>
        /// The T component's button field is linked to the UIButton added beside it. A child label
        /// named "&lt;name&gt;Label" is made only when textId is positive. Being generic, the
        /// helper also builds UpgradeButtons.
        /// </summary>
        static T MenuButton<T>(string name, GameObject parent, int textId = 0) where T : NguiButtonRx
        {
            var g = MenuObj(name, parent);
            var button = g.AddComponent<UIButton>();
            if (textId > 0) MenuLabel(name + "Label", g, textId);
            var rx = g.AddComponent<T>();
            rx.button = button;
            return rx;
        }

        /// <summary>
        /// Each array holds a single entry: shown at the origin with no delay, hidden 2000 units
        /// below.
        /// </summary>
        static StateChangeActionCore MenuMotion(StateChangeActionCore a)
        {
            a.showPos = new[] { Vector2.zero };
            a.delayTime = new[] { 0f };
            a.hidePos = new Vector2(0, -2000);
            return a;
        }

        static GameObject MenuPanel(string name, MainMenuScene menu, State shownIn, int titleId)
        {
            var p = MenuObj(name, menu.gameObject);
            var action = p.AddComponent<StateChangeActionMainMenu>();
            MenuMotion(action);
            action.scene = menu;
            action.targetState = new[] { shownIn };
            if (titleId > 0) MenuLabel(name + "Title", p, titleId);
            // Only panels for State.INIT start active; the others start hidden.
            p.SetActive(shownIn == State.INIT);
            return p;
        }

        // MainMenu: MainMenuScene, its buttons and labels, the four panels, tutorial t1 and the present box;
        // MainMenu_* methods of other files add their parts (the mission panel's content in mm.missionScene).
        static void Scene_MainMenu()
        {
            var mm = MenuObj("MainMenu", null).AddComponent<MainMenuScene>();
            mm.buttonClickSoundName = "click";
            mm.studentCouncilPointLabel = MenuLabel("PointLabel", mm.gameObject);
            var menu = mm.menuScene = MenuPanel("MenuPanel", mm, State.INIT, 0);
            mm.missionButton = MenuButton<NguiButtonRx>("MissionButton", menu, 3);
            mm.upgradeButton = MenuButton<NguiButtonRx>("UpgradeButton", menu, 13);
            // This button is not stored on the scene. Its NGUI onClick calls mm.ShowShop directly,
            // which Tap runs through button.onClick.
            MenuButton<NguiButtonRx>("SkillShopButton", menu, 15).GetComponent<UIButton>().onClick.Add(new EventDelegate(mm.ShowShop));
            mm.shopButton = MenuButton<NguiButtonRx>("ShopButton", menu, 22);
            mm.viewSettingButton = MenuButton<NguiButtonRx>("ViewSettingButton", menu, 16);
            // Commands must use the object names: the BattleLogButton object is stored in
            // settingButton, and OnlineButton in backButton.
            mm.settingButton = MenuButton<NguiButtonRx>("BattleLogButton", menu, 24);
            mm.backButton = MenuButton<NguiButtonRx>("OnlineButton", menu, 23);
            mm.avatarButton = MenuButton<NguiButtonRx>("AvatarButton", menu, 80);
            mm.presentButton = MenuButton<NguiButtonRx>("PresentButton", menu);
            var box = MenuMotion(mm.presentButton.gameObject.AddComponent<StateChangeActionCore>());
            // The present box starts at its hide position, 2000 units below.
            box.transform.localPosition = box.hidePos;
            mm.rewardTimerText = MenuLabel("RewardTimerLabel", menu);
            mm.t1 = MenuTutorial(mm.gameObject);
            mm.missionScene = MenuPanel("MissionPanel", mm, State.HIDE, 3);
            mm.upgradeScene = MenuUpgradePanel(mm);
            mm.shopScene = MenuSkillShopPanel(mm);
            // This runs after missionScene is assigned, since the MainMenu_* methods fill that
            // panel.
            Extras("MainMenu_");
        }

        // Tutorial t1: two steps, each a text and a next button; the last button closes it.
        static TutorialManager MenuTutorial(GameObject root)
        {
            var t = MenuObj("Tutorial1", root).AddComponent<TutorialManager>();
            t.datalist = new List<TutorialData>();
            string[] texts = { "Raise your status in Upgrade, learn skills in Skills.", "Choose a mission in Missions to play." };
            GameObject prev = null;
            NguiButtonRx next = null;
            for (int i = 0; i < texts.Length; i++)
            {
                var step = MenuObj("TutorialStep" + (i + 1), t.gameObject);
                // Steps start inactive, and TutorialData shows them.
                step.SetActive(false);
                MenuLabel("TutorialText" + (i + 1), step).text = texts[i];
                var d = step.AddComponent<TutorialData>();
                d.tutorialID = i + 1;
                // Each step hides the one before it; the first step hides nothing (an empty array,
                // not null).
                d.hideItems = prev == null ? new GameObject[0] : new[] { prev };
                d.showItems = new[] { step };
                d.nextTrigger = next = MenuButton<NguiButtonRx>("TutorialNext" + (i + 1), step, 20);
                t.datalist.Add(d);
                prev = step;
            }
            var last = prev;
            // No later step hides the final one, so its next button deactivates it. Here next is
            // non-null only because texts is not empty.
            next.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => last.SetActive(false)));
            return t;
        }

        // The upgrade panel: UpgradeScene, its four status buttons, power-up, labels and StatusParamTexts.
        static GameObject MenuUpgradePanel(MainMenuScene mm)
        {
            var p = MenuPanel("UpgradePanel", mm, State.HIDE, 0);
            var up = p.AddComponent<UpgradeScene>();
            up.menuScene = mm;
            up.titleLabel = MenuLabel("UpgradeTitle", p, 13);
            up.infoLabel = MenuLabel("UpgradeInfo", p);
            up.powerupButton = MenuButton<NguiButtonRx>("PowerUpButton", p, 13);
            up.backButton = MenuButton<NguiButtonRx>("UpgradeBackButton", p, 19);
            string[] names = { "Life", "Stamina", "Attack", "Technique" };
            int[] ids = { 5, 6, 1, 54 };
            up.buttonList = new UpgradeButton[4];
            for (int i = 0; i < 4; i++)
            {
                // The names and ids arrays run in parallel: the Attack button gets text 1, and
                // Technique gets 54.
                up.buttonList[i] = MenuButton<UpgradeButton>(names[i] + "Button", p, ids[i]);
                // This relies on the UpgradeState values after LIFE_UP being consecutive in the
                // same order. For example, i = 2 gives LIFE_UP + 2 for Attack.
                up.buttonList[i].buttonType = Up.LIFE_UP + i;
            }
            up.grid = MenuObj("UpgradeGrid", p);
            up.paramLabel = MenuLabel("ParamLabel", up.grid);
            up.pointLabel = MenuLabel("PriceLabel", up.grid);
            up.alert = MenuObj("UpgradeAlertPanel", p);
            up.alertText = MenuLabel("UpgradeAlertText", up.alert);
            up.backSoundName = "back";
            up.selectSoundName = "select";
            up.upgradeSoundName = "powerup";
            string[] stats = { "Level", "Life", "Stamina", "Attack", "Technique", "Points" };
            for (int i = 0; i < stats.Length; i++)
                MenuLabel("Status" + stats[i], p).gameObject.AddComponent<StatusParamText>().type = (StatusParamText.StatusType)i;
            return p;
        }

        // The skill shop panel: ItemShopScene, its grid, the preview animator and the ItemView prefab.
        static GameObject MenuSkillShopPanel(MainMenuScene mm)
        {
            var p = MenuPanel("ShopPanel", mm, State.HIDE, 15);
            var shop = p.AddComponent<ItemShopScene>();
            shop.menuScene = mm;
            shop.backButton = MenuButton<NguiButtonRx>("ShopBackButton", p, 19);
            shop.animTarget = MenuObj("SkillPreview", p).AddComponent<Animator>();
            shop.buttonArea = MenuObj("SkillGrid", p).AddComponent<UIGrid>();
            var item = Engine.Prefab("SkillItem");
            item.AddComponent<UIButton>();
            var view = item.AddComponent<ItemView>();
            // The item button is built by hand rather than with MenuButton, so it has no label
            // child.
            view.button = item.AddComponent<NguiButtonRx>();
            view.titleLabel = MenuLabel("SkillTitle", item);
            view.priceLabel = MenuLabel("SkillPrice", item);
            view.buyLabel = MenuLabel("SkillInfo", item);
            shop.skilButtonPrefab = item;
            shop.backSoundName = "back";
            shop.selectSoundName = "select";
            shop.canselSoundName = "cancel";
            shop.submitSoundName = "submit";
            return p;
        }

        // UpgradeAlert: the skill shop's confirm dialog (label, OK and cancel).
        static void Scene_UpgradeAlert()
        {
            var root = MenuObj("UpgradeAlert", null);
            var alert = root.AddComponent<UpgradeAlert>();
            alert.scac = MenuMotion(root.AddComponent<StateChangeActionCore>());
            alert.label = MenuLabel("AlertLabel", root);
            alert.okButton = MenuButton<NguiButtonRx>("AlertOkButton", root);
            // Cancel reuses text 19 like the panels' back buttons, while OK gets no label.
            alert.canselButton = MenuButton<NguiButtonRx>("AlertCancelButton", root, 19);
        }
    }
}
