// MainMenu's other screens: the weapon shop (Browser), graphics/camera settings (ViewSetting), the avatar (AvaterScene).
using System.Linq;
using Google2u;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Host
{
    public static partial class Scenes
    {
        // Browser: BrowserScene, its grid, the BrowserItem prefab, the purchase modal and the back button.
        static void Scene_Browser()
        {
            var shop = MenuObj("Browser", null).AddComponent<BrowserScene>();
            shop.grid = MenuObj("ItemGrid", shop.gameObject).AddComponent<UIGrid>();
            shop.backButton = MenuButton<NguiButtonRx>("BrowserBackButton", shop.gameObject, 19);
            // BrowserScene.Start hides the modal, and BrowserItem shows it only after a purchase.
            var modal = shop.modalWindow = MenuObj("BuyModal", shop.gameObject);
            modal.AddComponent<UIPanel>();
            MenuLabel("BuyModalLabel", modal).text = "Thank you! Your weapon is on its way.";
            var view = modal.AddComponent<BrowserModalView>();
            view.modal = modal;
            view.closeButton = MenuButton<NguiButtonRx>("BuyModalClose", modal, 19);
            // CreateList instantiates this prefab and reads BrowserItem with GetComponent, so the
            // component must be added here. The scene overwrites the ItemDelivery text, and it
            // replaces "Buy" only while the item waits for delivery.
            var p = shop.itemPrefab = Engine.Prefab("BrowserItem");
            var item = p.AddComponent<BrowserItem>();
            item.title = MenuLabel("ItemTitle", p);
            item.info = MenuLabel("ItemInfo", p);
            item.info2 = MenuLabel("ItemDelivery", p);
            item.price = MenuLabel("ItemPrice", p);
            item.img = MenuObj("ItemImage", p).AddComponent<UISprite>();
            item.buyButton = MenuButton<NguiButtonRx>("BuyButton", p);
            item.buttonLabel = MenuLabel("BuyLabel", item.buyButton.gameObject);
            item.buttonLabel.text = "Buy";
        }

        // ViewSetting ("ViewSettingSystem"): the option toggles, the five spec levels (one group) and back/menu/retry.
        static void Scene_ViewSetting()
        {
            var v = MenuObj("ViewSettingSystem", null).AddComponent<ViewSetting>();
            MenuLabel("ViewSettingTitle", v.gameObject, 16);
            // In NGUI, toggle group 0 leaves a toggle independent. A nonzero group makes its
            // members exclusive, so the eight options switch on their own and the five spec levels
            // act as one choice.
            System.Func<string, int, UIToggle> toggle = (name, group) =>
            {
                var t = MenuObj(name, v.gameObject).AddComponent<UIToggle>();
                t.group = group;
                return t;
            };
            v.toggleAA = toggle("AAToggle", 0);
            v.toggleBloom = toggle("BloomToggle", 0);
            v.toggleVSync = toggle("VSyncToggle", 0);
            v.toggleColor = toggle("PhotoFilterToggle", 0);
            v.showFPS = toggle("FPSToggle", 0);
            v.camX = toggle("CamXToggle", 0);
            v.camY = toggle("CamYToggle", 0);
            v.resolution = toggle("HalfResolutionToggle", 0);
            v.vlow = toggle("SpecVeryLow", 1);
            v.low = toggle("SpecLow", 1);
            v.nomal = toggle("SpecNormal", 1);
            v.high = toggle("SpecHigh", 1);
            v.vhigh = toggle("SpecVeryHigh", 1);
            v.backButton = MenuButton<NguiButtonRx>("ViewBackButton", v.gameObject, 19);
            // Unlike back and retry, no number is passed for the menu button; its text is set on
            // its own label instead.
            v.menuButton = MenuButton<NguiButtonRx>("ViewMenuButton", v.gameObject);
            MenuLabel("ViewMenuLabel", v.menuButton.gameObject).text = "Menu";
            v.retryButton = MenuButton<NguiButtonRx>("ViewRetryButton", v.gameObject, 21);
        }

        // AvaterScene: AvatarScene, its category buttons (a category without rows is removed by the scene), the parts list, the AvatarButton prefab, the capture camera and back.
        static void Scene_AvaterScene()
        {
            var a = MenuObj("AvatarScene", null).AddComponent<AvatarScene>();
            a.backButton = MenuButton<NguiButtonRx>("AvatarBackButton", a.gameObject, 19);
            a.loadingView = MenuObj("AvatarLoading", a.gameObject);
            a.partsTitleLabel = MenuLabel("PartsTitle", a.gameObject);
            a.scrollParts = MenuObj("PartsScroll", a.gameObject);
            a.buttonGrid = MenuObj("PartsGrid", a.scrollParts).AddComponent<UIGrid>();
            // names and types are parallel arrays of ten entries each, and index i pairs a button
            // label with its typeID. Type 7 takes the two-handed branch in AvatarModels, types 100
            // to 102 take the skin-ID branch, and 1000 takes the material branch.
            string[] names = { "Eyes", "Head", "Back", "Hands", "Hips", "Hair", "Tops", "Bottoms", "Face", "Skin" };
            int[] types = { 0, 4, 6, 7, 9, 12, 100, 101, 102, 1000 };
            for (int i = 0; i < names.Length; i++)
            {
                var button = MenuButton<NguiButtonRx>(names[i] + "Button", a.buttonGrid.gameObject);
                var c = button.gameObject.AddComponent<AvatarSelectButton>();
                c.typeID = types[i];
                c.scene = a;
                c.button = button;
                c.label = MenuLabel(names[i] + "Label", c.gameObject);
                c.label.text = names[i];
            }
            a.scrollItems = MenuObj("ItemsScroll", a.gameObject);
            a.avaterListGrid = MenuObj("ItemsGrid", a.scrollItems).AddComponent<UIGrid>();
            a.partsSelectBackButton = MenuButton<NguiButtonRx>("PartsBackButton", a.scrollItems, 19);
            // AvatarButton gets a UIButton plus an NguiButtonRx, and the latter is kept in the
            // button field.
            var b = a.buttonPrefab = Engine.Prefab("AvatarButton");
            var ab = b.AddComponent<AvatarButton>();
            b.AddComponent<UIButton>();
            ab.button = b.AddComponent<NguiButtonRx>();
            ab.itemIcon = MenuObj("ItemIcon", b).AddComponent<UISprite>();
            ab.lockIcon = MenuObj("LockIcon", b).AddComponent<UI2DSprite>();
            var locked = MenuLabel("LockedLabel", b);
            locked.text = "Locked: watch a video";
            // The locked label's GameObject serves as modalImg.
            ab.modalImg = locked.gameObject;
            a.captureCamera = MenuObj("CaptureCamera", a.gameObject).AddComponent<Camera>();
            a.captureCamera.gameObject.AddComponent<Antialiasing>();
            a.captureModeTransform = MenuObj("CapturePose", a.gameObject).transform;
            a.backSoundName = "back";
            a.SelectSoundName = "select";
            a.SubmitSoundName = "submit";
        }

        // The parts' models as AvatarManager's inspector list holds them: a model per part under its bone (hands: a pair),
        // tops/bottoms/face as SkinManager skin IDs (1-2, 4-5, 7-8 beside the defaults 0, 3, 6), skins as materials.
        static AvatarModelData[] AvatarModels(AvatarManager am)
        {
            // This builds one AvatarModelData per AccessoriesList row, in row order.
            return AccessoriesList.Instance.Rows.Select(r =>
            {
                var d = new AvatarModelData { avatarID = r._avterID };
                int t = r._itemType;
                if (t >= 100 && t <= 102)
                {
                    d.isTop = t == 100; d.isBottoms = t == 101; d.isFace = t == 102;
                    // The ID is the type's base ID plus the row's place among rows of the same
                    // type. For example, t = 101 with the second such row gives (101 - 100) * 3 +
                    // 1 + 1 = 5.
                    d.skinID = (t - 100) * 3 + 1 + AccessoriesList.Instance.Rows.Where(x => x._itemType == t).ToList().IndexOf(r);
                }
                else if (t == 1000) { d.isSkinMaterial = true; d.skinMaterial = new Material((Shader)null) { name = r._en }; }
                else if (t == 7)
                {
                    d.isTwoItem = true;
                    d.leftModel = AvatarPart(r, HumanBodyBones.LeftHand, "Left");
                    d.rightModel = AvatarPart(r, HumanBodyBones.RightHand, "Right");
                }
                else d.defaultModel = AvatarPart(r, am.GetBone(t), "");
                return d;
            }).ToArray();
        }

        static GameObject AvatarPart(AccessoriesListRow r, HumanBodyBones bone, string side)
        {
            // The prefab name is the side prefix plus the English name with spaces removed. For
            // example, "Left" with "Red Gloves" gives "LeftRedGloves".
            var p = Engine.Prefab(side + r._en.Replace(" ", ""));
            var item = p.AddComponent<AvatarItem>();
            item.parrentBone = bone;
            item.setTransform = MenuObj("Pose", p).transform;
            return p;
        }

        // InitScene: AvatarManager's part models.
        static void InitScene_Avatar()
        {
            var am = Object.FindObjectOfType<AvatarManager>();
            // Builders picks up this method when Extras is given a prefix it starts with, because
            // Builders matches parameterless static methods by name and runs them in name order.
            am.avaterItems = AvatarModels(am);
        }

        // Player: the player's skins (SkinManager, defaults 0, 3, 6 shown).
        static void Player_Avatar()
        {
            var player = GameObject.Find("3rdPersonController");
            string[] parts = { "Tops", "Bottoms", "Face" };
            // For i = 4 this gives type 1 (4 / 3), the model name "Bottoms1" (parts[1] + 4 % 3),
            // and skinID 4.
            player.AddComponent<SkinManager>().skins = Enumerable.Range(0, 9).Select(i => new SkinData
            {
                skinID = i, type = (SkinData.SKIN_TYPE)(i / 3), model = MenuObj(parts[i / 3] + i % 3, player)
            }).ToArray();
            // Only IDs 0, 3 and 6 stay active, which are the first skin of each type.
            foreach (var s in player.GetComponent<SkinManager>().skins) s.model.SetActive(s.skinID % 3 == 0);
        }
    }
}
