// The online scenes: NCMBScene (registration), Modal, BattleLogScene, the "Data/NCMBSetting" resource, and the invader's parts in play.
using System.Collections.Generic;
using Invector;
using NCMB;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void Resources_NCMB()
        {
            // The factory returns this same instance every time "Data/NCMBSetting" is requested.
            var setting = Engine.Prefab("NCMBSetting");
            setting.AddComponent<NCMBSettings>();
            Engine.RegisterResource("Data/NCMBSetting", () => setting);
        }

        // NCMBScene: the profile inputs, next/submit/back buttons and the weapon grid; "Player" is loaded for the preview.
        static void Scene_NCMBScene()
        {
            var root = MenuObj("NCMBScene", null);
            var s = root.AddComponent<NCMBScene>();
            // The scene's NCMBUtil lives on the root object beside NCMBScene.
            s.util = root.AddComponent<NCMBUtil>();
            s.buttonEnable = true;
            s.titleLabel = MenuLabel("NCMBTitle", root);
            // All three profile inputs are children of NameInputArea, so switching that area shows
            // or hides them together.
            s.nameInputArea = MenuObj("NameInputArea", root);
            s.nameInput = MenuObj("NameInput", s.nameInputArea).AddComponent<UIInput>();
            s.messageInput = MenuObj("MessageInput", s.nameInputArea).AddComponent<UIInput>();
            s.schoolNameInput = MenuObj("SchoolInput", s.nameInputArea).AddComponent<UIInput>();
            s.nextButton = MenuButton<NguiButtonRx>("NextButton", root, 20);
            s.submitButton = MenuButton<NguiButtonRx>("SubmitButton", root);
            s.backButton = MenuButton<NguiButtonRx>("NCMBBackButton", root, 19);
            s.selectWeaponArea = MenuObj("SelectWeaponArea", root);
            s.weaponItemGrid = MenuObj("WeaponGrid", s.selectWeaponArea).AddComponent<UIGrid>();
            s.loadingView = MenuObj("NCMBLoading", root);
            // The weapon grid's rows are built from the same button prefab that WeaponButton
            // makes.
            s.buttonPrefab = WeaponButton("NCMBWeaponButton");
        }

        // The weapon list's button prefab (NCMBWeaponButton), shared by NCMBScene and WeaponEquipmentUI.
        static GameObject WeaponButton(string name)
        {
            var b = Engine.Prefab(name);
            b.AddComponent<UIButton>();
            // The click source is an NguiButtonRx on the same object as the UIButton. The title is
            // a child label.
            var wb = b.AddComponent<NCMBWeaponButton>();
            wb.button = b.AddComponent<NguiButtonRx>();
            wb.title = MenuLabel("WeaponTitle", b);
            return b;
        }

        // Modal: the registering dialog's label and its button back to MainMenu.
        static void Scene_Modal()
        {
            // The label and the button back are children of the modal's own object.
            var m = MenuObj("modalSystem", null).AddComponent<ModalScene>();
            m.text = MenuLabel("ModalLabel", m.gameObject);
            m.submitButton = MenuButton<NguiButtonRx>("ModalButton", m.gameObject, 19);
        }

        // BattleLogScene: title, grid of BattleLogItem rows, the last battle's highlight panel and back button.
        static void Scene_BattleLogScene()
        {
            var root = MenuObj("BattleLogScene", null);
            var s = root.AddComponent<NCMBBattleLogScene>();
            s.util = root.AddComponent<NCMBUtil>();
            s.titleLabel = MenuLabel("BattleLogTitle", root);
            s.logNonText = MenuLabel("NoLogLabel", root);
            // This text is shown in place of rows when the log is empty.
            s.logNonText.text = "No battle log yet.";
            s.grid = MenuObj("BattleLogGrid", root).AddComponent<UIGrid>();
            s.loadingView = MenuObj("BattleLogLoading", root);
            // Rows alternate between light grey (0.9) and white.
            s.oddRowColor = new Color(0.9f, 0.9f, 0.9f);
            s.evenRowColor = Color.white;
            // The image, info label and close button all sit under the preview panel, so hiding
            // the panel hides them too.
            s.lastBattlePreviewPanel = MenuObj("LastBattlePanel", root).AddComponent<UIPanel>();
            s.lastBattleImg = MenuObj("LastBattleImage", s.lastBattlePreviewPanel.gameObject).AddComponent<UITexture>();
            s.lastBattleInfo = MenuLabel("LastBattleInfo", s.lastBattlePreviewPanel.gameObject);
            s.lastBattleCloseButton = MenuButton<NguiButtonRx>("LastBattleCloseButton", s.lastBattlePreviewPanel.gameObject);
            s.backButton = MenuButton<NguiButtonRx>("BattleLogBackButton", root, 19);
            // Each row prefab uses its own object as the background sprite, and its claim button
            // carries a "Claim" label.
            var row = s.labelPrefab = Engine.Prefab("BattleLogItem");
            var item = row.AddComponent<BattleLogItem>();
            item.label = MenuLabel("BattleLogText", row);
            item.bg = row.AddComponent<UISprite>();
            item.button = MenuButton<NguiButtonRx>("ClaimButton", row);
            MenuLabel("ClaimLabel", item.button.gameObject).text = "Claim";
        }

        // In play: NCMBGameScene (started by GameScene for a registered player) with CreateEnemy and the invader prefab.
        static void Stage_Online()
        {
            // A chained assignment makes the new NCMBGameScene GameScene's ncmbGame. It needs
            // GameStage's GameScene to exist.
            var ng = Object.FindObjectOfType<GameScene>().ncmbGame = MenuObj("NCMBGameSystem", null).AddComponent<NCMBGameScene>();
            var ce = ng.ce = ng.gameObject.AddComponent<CreateEnemy>();
            // One NCMBUtil is shared by both NCMBGameScene and CreateEnemy.
            ng.util = ce.util = ng.gameObject.AddComponent<NCMBUtil>();
            ce.initPostion = MenuObj("InvaderStart", null).transform;
            // The invader appears at world (0,0,4), 4 m ahead of the origin.
            ce.initPostion.position = new Vector3(0, 0, 4);
            ce.showEffect = Engine.Prefab("InvaderEffect");
            var p = ce.enemy = Engine.Prefab("Invader");
            p.tag = "Enemy";
            p.AddComponent<Animator>();
            p.AddComponent<CapsuleCollider>().center = Vector3.up;
            // As with the police, the invader's hits count only on objects tagged Player. Its
            // health is left at v_AIController's default.
            p.AddComponent<vMeleeManager>().hitProperties.hitDamageTags = new List<string> { "Player" };
            p.AddComponent<v_AIController>();
            p.AddComponent<TalkData>();
        }
    }
}
