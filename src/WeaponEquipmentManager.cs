/*
 * Builds a scrollable weapon picker from the shop table and equips the chosen weapon on the
 * player. Start runs CreateList, which adds one button per listed weapon sorted by _order,
 * re-centers on the last saved selection a frame later, and wires the close button to unload the
 * WeaponEquipmentUI scene. Selecting a weapon saves its ID and list index, then WeaponEquipment
 * checks the technique level, instantiates the prefab from WeaponListManager and hands it to the
 * player's melee manager. unloadStream emits before each unload of that scene.
 */
using UnityEngine;
using UniRx;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Google2u;

public class WeaponEquipmentManager : MonoBehaviour {

    public UIGrid grid;
    public UICenterOnChild ucc;
    public GameObject buttonItem;
    public NguiButtonRx closeButton;

    public GameObject[] weaponList;

    public Subject<bool> unloadStream = new Subject<bool>();
    public bool debugAllWeapon;

	// Use this for initialization
	void Start () {
        CreateList();
	}

    void CreateList()
    {
        List<ShopItemRow> l = GetPossessionWeaponsList().OrderBy(x => x._order).ToList();
        //リストの一覧作る
        l.ForEach(x=>{
            var t = Instantiate(buttonItem) as GameObject;
            var w = t.GetComponent<NCMBWeaponButton>();
            w.selectStream.Subscribe(
                xx=>{
                    SingletonMonoBehaviour<TSaveDataManager>.Instance.data.weaponID = xx._itemID;
                    WeaponEquipment(xx._itemID);
                    // l.IndexOf(x) is the position in the sorted list the grid was filled from; it
                    // is saved with the weapon ID and read back for grid.GetChild on the next
                    // opening.
                    SingletonMonoBehaviour<TSaveDataManager>.Instance.data.lastSelectWeaponPosition = l.IndexOf(x); 
                    SingletonMonoBehaviour<TSaveDataManager>.Instance.Save();
                }
            ).AddTo(gameObject);
            grid.AddChild(w.transform);
            w.SetData(x);
        });

        // Runs one frame after the buttons are added. The saved index is used unchecked, so it
        // must fall within the current list length.
        Observable.Return(0).DelayFrame(1).Subscribe(
            x =>
        {
            var z = grid.GetChild(SingletonMonoBehaviour<TSaveDataManager>.Instance.data.lastSelectWeaponPosition);
            ucc.CenterOn(z);
        }
        ).AddTo(gameObject);

        // Take(1) limits the close button to one unload per opening.
        closeButton.OnButtonClickObservable
                   .Where(x => x.state == NguiButtonRx.ButtonState.Click)
                   .Take(1)
                    .Subscribe(x => { 
                        unloadStream.OnNext(true);
                        SceneManager.UnloadScene("WeaponEquipmentUI");
        })
                   .AddTo(gameObject);
    }

    /// <summary>
    /// In debug mode every row is listed. Otherwise a row is listed when _release is 1, or when the
    /// item is purchased and its state is 2.
    /// </summary>
    public List<ShopItemRow> GetPossessionWeaponsList()
    {
        List<ShopItemRow> go = new List<ShopItemRow>();
        ShopItemManager im = SingletonMonoBehaviour<ShopItemManager>.Instance;
        ShopItem s = ShopItem.Instance;
        s.Rows.ForEach(x => {
            if(!debugAllWeapon){
                if(x._release == 1){
                    go.Add(x);
                }else if(im.IsPurchased(x._itemID) && im.GetItemState(x._itemID) == 2){
                    go.Add(x);
                }
            }else{
                go.Add(x);
            }
        });

        return go;
    }

    public void WeaponEquipment(int itemID){
        if(SingletonMonoBehaviour<ObjectManager>.Instance == null){
            return;
       }
        // On failure it shows message 83 on the player, emits unloadStream and unloads the UI
        // scene without equipping anything.
        if (!debugAllWeapon && !CheckTechniqueLevel(itemID))
        {
            SingletonMonoBehaviour<ObjectManager>.Instance.player.ShowText(SingletonMonoBehaviour<TextManager>.Instance.GetText(83));
            unloadStream.OnNext(true);
            SceneManager.UnloadScene("WeaponEquipmentUI");
            return;
        }

        // itemID is used directly as an index into WeaponListManager.weaponList, so every listed
        // item ID must be a valid index there.
        var go = Instantiate(WeaponListManager.Instance.weaponList[itemID]) as GameObject;

        vCollectableMelee c = go.GetComponentInChildren<vCollectableMelee>();
        if(debugAllWeapon){
            var z = c.GetComponent<vCollectableMeleeAutoNameSetting>();
            z.isKeyItem = true;
        }
        vMeleeManager m = SingletonMonoBehaviour<ObjectManager>.Instance.player.GetComponentInChildren<vMeleeManager>();
        // Any weapon already in the right hand is dropped before the new one is attached;
        // destroyOnDrop is then set on the new weapon.
        if(m.currentMeleeWeaponRA != null)
        {
            m.DropRightWeapon();
        }
        m.SetRightMeleeWeapon(c.gameObject.transform);
        m.SetRightWeaponHandler(c);
        c.destroyOnDrop = true;

        SingletonMonoBehaviour<ObjectManager>.Instance.buttons.equipRightButton.SetActive(true);

    }

    //武器と技のレベルが合っているか調べる
    public bool CheckTechniqueLevel(int weaponID)
    {
        // Find returns null for an unknown ID, so weaponID must exist in the shop table; the
        // result is true when the saved techniqueLevel is at least _techniqueMin.
        var x = ShopItem.Instance.Rows.Find(y => y._itemID == weaponID);
        //武器の取得条件
        var l = x._techniqueMin;

        if(SingletonMonoBehaviour<TSaveDataManager>.Instance.data.techniqueLevel >= l){
            return true;

        }else{
            return false;
        }
    }
}
