// The start's scenes: InitScene (the singletons every screen reads, kept across loads) and Title.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // InitScene: one object "GameManager" holding the game's managers, kept across scene loads;
        // InitScene_* methods of other files fill their lists (weaponList, avatar models, weapon data).
        static void Scene_InitScene()
        {
            var go = new GameObject("GameManager");
            go.AddComponent<TSaveDataManager>();
            go.AddComponent<DateTimeManager>();
            go.AddComponent<LevelManager>();
            go.AddComponent<TransitionSelect>().transtionType = TransitionSelect.TranstionType.SMFadeTransition;
            go.AddComponent<ParamManager>();
            go.AddComponent<TextManager>();
            go.AddComponent<MissionManager>();
            go.AddComponent<ShopItemManager>();
            go.AddComponent<ScsUtilManager>();
            go.AddComponent<SpecManager>();
            go.AddComponent<ScreenRate>();
            go.AddComponent<GameSpeed>();
            go.AddComponent<RewardManager>();
            go.AddComponent<AvatarManager>().adata = new AvatarData();
            go.AddComponent<WeaponListManager>();
            go.AddComponent<WeaponDataManager>();
            var toasts = go.AddComponent<UIToasts>();
            toasts.root = MenuObj("Toasts", go).transform;
            toasts.toastsObject = Engine.Prefab("Toast");
            toasts.toastsObject.AddComponent<UILabel>();
            Extras("InitScene_");
            Object.DontDestroyOnLoad(go);
        }

        // Title: TitleScene with its start, twitter and review buttons and the version label.
        static void Scene_Title()
        {
            var root = MenuObj("Title", null);
            var title = root.AddComponent<TitleScene>();
            title.start = MenuButton<NguiButtonRx>("StartButton", root);
            title.twitterButton = MenuButton<NguiButtonRx>("TwitterButton", root);
            title.reviewButton = MenuButton<NguiButtonRx>("ReviewButton", root);
            title.reviewButton.gameObject.SetActive(false);
            title.versionText = MenuLabel("VersionLabel", root);
            title.twitterURL = "https://twitter.com/intent/tweet?hashtags=SchoolActionGame";
        }
    }
}
