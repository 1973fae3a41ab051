// The result screen (Result, Review), the in-game weapon screen (WeaponEquipmentUI) and PlayerScene's menu, HUD buttons and game over in Player.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // Result: the movie button (LocalizeImg ja/en, started before ResultScene reads it), score labels and next button.
        static void Scene_Result()
        {
            var root = MenuObj("Result", null);
            var motion = MenuMotion(root.AddComponent<StateChangeActionResult>());
            motion.autoStart = true;
            var movie = MenuObj("MovieButton", root).AddComponent<LocalizeImg>();
            movie.ja = MenuButton<NguiButtonRx>("MovieButtonJa", movie.gameObject).gameObject;
            movie.en = MenuButton<NguiButtonRx>("MovieButtonEn", movie.gameObject).gameObject;
            var result = MenuObj("ResultSystem", root).AddComponent<ResultScene>();
            result.movieButtonRoot = movie;
            result.scoreLabel = MenuLabel("ScoreLabel", root);
            result.scoreTotalLabel = MenuLabel("ScoreTotalLabel", root);
            result.nextButton = MenuButton<NguiButtonRx>("NextButton", root, 20);
        }

        // Review: five star buttons (id = index, each with a "Star" child), submit and cancel.
        static void Scene_Review()
        {
            var review = MenuObj("Review", null).AddComponent<ReviewChecker>();
            review.buttonList = new NguiButtonRx[5];
            for (int i = 0; i < 5; i++)
            {
                var b = review.buttonList[i] = MenuButton<NguiButtonRx>("ReviewStar" + (i + 1), review.gameObject);
                b.id = i;
                MenuLabel("Star", b.gameObject).text = "*";
            }
            review.submitButton = MenuButton<NguiButtonRx>("ReviewSubmitButton", review.gameObject, 20);
            review.canselButton = MenuButton<NguiButtonRx>("ReviewCancelButton", review.gameObject, 19);
        }

        // WeaponEquipmentUI ("WeaponSettingSystem"): the weapon grid centred by UICenterOnChild, the weapon button prefab and close.
        static void Scene_WeaponEquipmentUI()
        {
            var w = MenuObj("WeaponSettingSystem", null).AddComponent<WeaponEquipmentManager>();
            var grid = MenuObj("WeaponEquipGrid", w.gameObject);
            w.grid = grid.AddComponent<UIGrid>();
            w.ucc = grid.AddComponent<UICenterOnChild>();
            w.closeButton = MenuButton<NguiButtonRx>("WeaponCloseButton", w.gameObject, 19);
            w.buttonItem = WeaponButton("WeaponButton");
        }

        // Player: labels on PlayerScene's menu and game-over buttons, InputViewManager over the touch buttons, DeadEventer on the player.
        static void Player_Menu()
        {
            var ps = Object.FindObjectOfType<PlayerScene>();
            var b = Object.FindObjectOfType<ButtonViewChangeParams>();
            foreach (var (button, id) in new[] { (ps.settingButton, 16), (ps.weaponSettingButton, 22), (ps.retryButton, 21), (ps.backButton, 19) })
                MenuLabel(button.name + "Label", button.gameObject, id);
            MenuLabel("ShareButtonLabel", ps.snsButton.gameObject).text = "Share";
            var input = b.gameObject.AddComponent<InputViewManager>();
            input.actionButton = b.actionButton;
            input.attackButton = b.attckButton;
            input.jumpButton = b.jumpButton;
            input.weaponGetButton = b.equipRightButton;
            input.targetLockButton = b.lookButton;
            ps.playerVmm.gameObject.AddComponent<DeadEventer>();
        }
    }
}
