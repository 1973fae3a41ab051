/*
 * Equips and removes avatar accessories on the player and keeps the choice in save data. SetItem
 * takes an accessory row. An _avterID of -1 removes the item of that type or restores a default
 * look. Any other ID is looked up in avaterItems and then spawns models, swaps the skin material
 * or changes a skin ID through SkinManager. Spawned objects are tracked in items by item type, and
 * each equip or removal writes the matching ID field of adata and saves it. LoadSetItems replays
 * the saved IDs through SetItem with isLoad set, which suppresses the toast, the spawn effect and
 * the pose, and makes SetItemData skip its data write.
 */
using System.Collections.Generic;
using System.Linq;
using Invector.CharacterController;
using UniRx;
using UnityEngine;

public class AvatarManager : SingletonMonoBehaviour<AvatarManager>
{
    
    /// <summary>
    /// LOCK and UNLOCK are stored as their int values in AvatarUnlock.unlockState, and IsItemUnLock
    /// compares against UNLOCK.
    /// </summary>
    public enum AvaterState
    {
        LOCK = 0,
        UNLOCK = 1,
    }

    
    /// <summary>
    /// Catalogue of equippable entries. SetItem matches an accessory row's _avterID against
    /// avatarID, and the first match decides how the row is applied.
    /// </summary>
    public AvatarModelData[] avaterItems;
    /// <summary>
    /// In-memory copy of the saved equipment IDs. Each DataUpdate method writes one field and then
    /// Save stores the whole object.
    /// </summary>
    public AvatarData adata;
    
    public Animator targetAnimator;

    /// <summary>
    /// Spawned accessory objects by key: the item type, plus rightItemValue for the right piece of
    /// a pair. Type 7 uses key 7 for the left model and 107 for the right. The dictionary is
    /// created in Start, so nothing may add to it before then.
    /// </summary>
    public Dictionary<int, GameObject> items;

    public GameObject avatarEffect;
    public Transform avatarTransform;
    
    /// <summary>
    /// Offset added to the key of right-side pieces so both halves of a pair fit in items at once.
    /// </summary>
    int rightItemValue = 100;

    /// <summary>
    /// Index of the material slot on the skin renderer that ReplaceMaterials overwrites.
    /// </summary>
    int skinMaterialID = 1;

    private void Start()
    {
        items = new Dictionary<int, GameObject>();
    }

    public void SetItem(Google2u.AccessoriesListRow targetData, bool isLoad = false)
    {
        // Equipping a real hair item (type 12) hides the scene's default hair.
        if (targetData._avterID != -1 && targetData._itemType == 12)
        {
            if (ObjectManager.instance != null)
            {
                ObjectManager.instance.defaultHair.gameObject.SetActive(false);
            }
        }

        //デフォルトの上下顔に戻る
        if (targetData._avterID == -1 && targetData._itemType == 100 )
        {
            // Restores the tops skin with SkinManager ID 0. The bottoms and face blocks below use
            // 3 and 6 the same way.
            SkinManager.instance.SetSkinID(0);
            Debug.Log("デフォルトのトップスに戻る");
        }

        if (targetData._avterID == -1 && targetData._itemType == 101)
        {
            SkinManager.instance.SetSkinID(3);
            Debug.Log("デフォルトのボトムスに戻る");
        }

        if (targetData._avterID == -1 && targetData._itemType == 102)
        {
            SkinManager.instance.SetSkinID(6);
            Debug.Log("デフォルトの顔に戻る");
        }

        // Type 1000 is the skin material case: with ID -1 the scene's default skin material goes
        // back into the renderer.
        if (targetData._avterID == -1 && targetData._itemType == 1000 )
        {
            if (ObjectManager.instance != null)
            {

                Material tmp = ObjectManager.instance.defaultSkinMaterial;
                ReplaceMaterials(tmp);
                Debug.Log("デフォルトのスキンに戻る");
            }
        }

        // Toasts are shown only when the player equips something, and a load replays items
        // silently. ID -1 shows text 86; any other ID shows the equipped text for that avatar ID.
        if (!isLoad)
        {
            if (targetData._avterID == -1)
            {
                SingletonMonoBehaviour<UIToasts>.instance.AddToasts(SingletonMonoBehaviour<TextManager>.Instance.GetText(86));
            }
            else
            {
                SingletonMonoBehaviour<UIToasts>.instance.AddToasts(SingletonMonoBehaviour<TextManager>.instance.EquippedAvatarText(targetData._avterID));    
            }
        }
        
        
        // With ID -1 the resets above have already restored the look, and this switch clears the
        // stored state and the spawned objects.
        if (targetData._avterID == -1)
        {
            switch (targetData._itemType)
            {
                // Paired types remove both halves. Only the right call passes the flag, so its key
                // gets the +100 offset; type 7 removes keys 7 and 107. Both calls reach
                // DataUpdate, but only the left bone matches a case there.
                case 7:
                    RemoveItem(HumanBodyBones.LeftHand,targetData);
                    RemoveItem(HumanBodyBones.RightHand,targetData,true);
                    break;
                case 8:            
                    RemoveItem(HumanBodyBones.LeftLowerArm,targetData);
                    RemoveItem(HumanBodyBones.RightLowerArm,targetData,true);
                    break;
                case 10:                
                    RemoveItem(HumanBodyBones.LeftLowerLeg,targetData);
                    RemoveItem(HumanBodyBones.RightLowerLeg,targetData,true);
                    break;
                case 11:                
                    RemoveItem(HumanBodyBones.LeftFoot,targetData);
                    RemoveItem(HumanBodyBones.RightFoot,targetData,true);
                    break;
                case 100:
                    DataUpdateSkin(-1,SkinData.SKIN_TYPE.TOPS);
                    break;
                case 101:
                    DataUpdateSkin(-1,SkinData.SKIN_TYPE.BOTTOMS);
                    break;
                case 102:
                    DataUpdateSkin(-1,SkinData.SKIN_TYPE.FACE);
                    break;
                case 1000:
                    DataUpdateSkinMaterial(-1);
                    break;
                // Single items find their bone from the type through GetBone. Hair (12) falls to
                // the Head default and so clears hairID.
                default:
                    RemoveItem(GetBone(targetData._itemType),targetData);
                    break;
            }
        }
        else
        {
            // The spawn effect is placed at the avatar's local position, and only when equipping
            // by hand.
            if (avatarEffect != null)
            {
                if (!isLoad)
                {
                    GameObject effect = Instantiate(avatarEffect);
                    effect.transform.localPosition = avatarTransform.localPosition;
                    effect.name = "AvaterEffect";
                }
                
            }

            // IDs not found in avaterItems get nothing beyond the toast and effect above.
            if (avaterItems.Any(x => x.avatarID == targetData._avterID))
            {
                var targetItem  = avaterItems.Where(x => x.avatarID == targetData._avterID).First();

                if (ObjectManager.instance != null && !isLoad)
                {
                    // Plays a random pose for one frame. POSE_ID is set to 1, 2 or 3 (the int
                    // Range excludes its upper bound), then reset to 0 on the next frame. AddTo
                    // ties the subscription to this object's lifetime.
                    Observable.Return(0)
                        .Take(1)
                        .Do(x =>
                        {
                            int rand = UnityEngine.Random.Range(1, 4);
                            targetAnimator.SetInteger("POSE_ID", rand);
                        })
                        .DelayFrame(1)
                        .Subscribe(x => { targetAnimator.SetInteger("POSE_ID", 0); })
                        .AddTo(this.gameObject);
                }
                

                // Flags are checked in order, so an entry with several flags set is handled by the
                // first one: pair, skin material, tops, bottoms, face, and otherwise one default
                // model.
                if (targetItem.isTwoItem)
                {
                    // i = 0 spawns the left model and i = 1 the right one. Each AvatarItem gets
                    // the row, the animator, isLoad and whether it is the right piece.
                    for (int i = 0; i < 2; i++)
                    {
                        GameObject item;
                        bool rightItem = false;
                        if (i == 0)
                        {
                            item = Instantiate(targetItem.leftModel);
                        }
                        else
                        {
                            rightItem = true;
                            item = Instantiate(targetItem.rightModel);
                        }
                    
                        AvatarItem addItem = item.GetComponent<AvatarItem>();
                        addItem.data = targetData;
                        addItem.SetItem(targetAnimator,isLoad,rightItem);
                    }
                }else if (targetItem.isSkinMaterial)
                {
                    Debug.Log("スキン変更:" + targetItem.skinMaterial);
                    ReplaceMaterials(targetItem.skinMaterial);
                    // Skin and clothing branches store their ID directly rather than through
                    // SetItemData, and they do so during a load as well.
                    DataUpdateSkinMaterial(targetData._avterID);
                }else if (targetItem.isTop)
                {
                    SkinManager.instance.SetSkinID(targetItem.skinID);
                    DataUpdateSkin(targetData._avterID,SkinData.SKIN_TYPE.TOPS);
                }else if (targetItem.isBottoms)
                {
                    SkinManager.instance.SetSkinID(targetItem.skinID);
                    DataUpdateSkin(targetData._avterID,SkinData.SKIN_TYPE.BOTTOMS);
                } else if (targetItem.isFace)
                {
                    SkinManager.instance.SetSkinID(targetItem.skinID);
                    DataUpdateSkin(targetData._avterID,SkinData.SKIN_TYPE.FACE);
                }
                else
                {
                    // A single model goes through AvatarItem.SetItem like the pair above, without
                    // the right flag.
                    var item = Instantiate(targetItem.defaultModel);
                    AvatarItem addItem = item.GetComponent<AvatarItem>();
                    addItem.data = targetData;
                    addItem.SetItem(targetAnimator,isLoad);    
                }
                
            }    
        }
    }

    /// <summary>
    /// Registers a spawned accessory under its key and destroys any object already stored there, so
    /// each slot holds one item at a time. Equipping a second type-4 item destroys the first.
    /// </summary>
    public void SetItemData(HumanBodyBones b, GameObject item,Google2u.AccessoriesListRow data, bool isLoad = false,bool isRightItem = false)
    {
        int key = data._itemType;

        if (isRightItem)key += rightItemValue;
        
        // The hair check runs before the old object is removed, so the default hair is hidden only
        // when no hair item was stored yet.
        if (!items.ContainsKey(key) && data._itemType == 12)
        {
            //追加アバターのデフォルトのかつら
            if (ObjectManager.instance != null)
            {
                ObjectManager.instance.defaultHair.gameObject.SetActive(false);
            }
            
        }
        
        if (items.ContainsKey(key))
        {
            Destroy(items[key]);
            items.Remove(key);
            
            Debug.Log("装着済みなので削除します");
        }
        
        items[key] = item;

        // A load skips the data write because the IDs being applied already came from adata.
        if (!isLoad)
        {
            DataUpdate(b,data);
        }

    }

    /// <summary>
    /// Destroys the object under the type's key (with the offset for right pieces) and writes the
    /// row's ID into adata through DataUpdate. If nothing was equipped, only the data write
    /// happens.
    /// </summary>
    public void RemoveItem(HumanBodyBones b, Google2u.AccessoriesListRow data ,bool isRightItem = false)
    {
        Debug.Log("削除タイプ:" + data._itemType);
            
        // Removing a worn hair item (type 12) shows the default hair again. This check uses the raw
        // type without the right offset, as hair is never paired.
        if (items.ContainsKey(data._itemType) && data._itemType == 12)
        {
            //追加アバターのデフォルトのかつら
            if (ObjectManager.instance != null)
            {
                ObjectManager.instance.defaultHair.gameObject.SetActive(true);
            }
            
        }

        int key = data._itemType;
        if (isRightItem) key += rightItemValue;
        
        if (items.ContainsKey(key))
        {
            Destroy(items[key]);
            items.Remove(key);
            Debug.Log("装着済みなので削除します");
        }

        DataUpdate(b,data);
    }

    /// <summary>
    /// Writes the row's ID into the adata field for bone b, then saves. Bones without a case, such
    /// as the right-side ones, change no field but still trigger a save.
    /// </summary>
    public void DataUpdate(HumanBodyBones b, Google2u.AccessoriesListRow data)
    {
        switch (b)
        {
            
            case HumanBodyBones.Spine:
                adata.spineID = data._avterID;
                break;
            case HumanBodyBones.Hips:
                adata.hipID = data._avterID;
                break;
            case HumanBodyBones.LeftHand:
                adata.handID = data._avterID;
                break;
            case HumanBodyBones.LeftLowerArm:
                adata.lowArmID = data._avterID;
                break;
            case HumanBodyBones.LeftLowerLeg:
                adata.lowerLegID = data._avterID;
                break;
            case HumanBodyBones.LeftFoot:
                adata.footID = data._avterID;
                break;
            case HumanBodyBones.Head:
                // Type 0 writes eyeID and type 3 earID; type 5 writes faceID, the same field the
                // FACE skin uses.
                if (data._itemType == 0)
                {
                    adata.eyeID = data._avterID;
                }else if (data._itemType == 1)
                {
                    adata.noseID = data._avterID;
                }else if (data._itemType == 2)
                {
                    adata.mouthID = data._avterID;
                }else if (data._itemType == 3)
                {
                    adata.earID = data._avterID;
                }else if (data._itemType == 4)
                {
                    adata.headID = data._avterID;
                }else if (data._itemType == 5)
                {
                    adata.faceID = data._avterID;
                }else if (data._itemType == 12)
                {
                    adata.hairID = data._avterID;
                }
                break;
          
                    
          
        }


        Save();
    }

    public void DataUpdateSkinMaterial(int aid)
    {
        // Stores aid as the skin material ID, with -1 for the default, then saves.
        adata.skinID = aid;
        Save();
    }

    /// <summary>
    /// Stores aid in the tops, bottoms or face field chosen by type, with -1 marking the default.
    /// </summary>
    public void DataUpdateSkin(int aid, SkinData.SKIN_TYPE type)
    {
        Debug.Log("スキンの保存" + aid + "/" + type);
        
        if (type == SkinData.SKIN_TYPE.TOPS)
        {
            adata.topsID = aid;
        }else if (type == SkinData.SKIN_TYPE.BOTTOMS)
        {
            adata.bottomID = aid;

        }else if (type == SkinData.SKIN_TYPE.FACE)
        {
            adata.faceID = aid;

        }
        Save();
    }

    /// <summary>
    /// Maps an item type to the bone that DataUpdate switches on: 0–5 Head, 6 Spine, 7 LeftHand, 8
    /// LeftLowerArm, 9 Hips, 10 LeftLowerLeg, 11 LeftFoot. Any other type, hair 12 included, gets
    /// the Head default.
    /// </summary>
    public HumanBodyBones GetBone(int itemType)
    {
        HumanBodyBones newBone = HumanBodyBones.Head;
        switch (itemType)
        {

            case 0:
                newBone = HumanBodyBones.Head;;
                break;         
            case 1:
                 newBone = HumanBodyBones.Head;;
                break;                 
            case 2:
                newBone = HumanBodyBones.Head;;
                break;                 
            case 3:
                newBone = HumanBodyBones.Head;;
                break;                 
            case 4:
                newBone = HumanBodyBones.Head;;
                break;                 
            case 5:
                newBone = HumanBodyBones.Head;;
                break;                 
            case 6:
                newBone = HumanBodyBones.Spine;
                break;                
            case 7:
                newBone = HumanBodyBones.LeftHand;
                break;                 
            case 8:
                newBone = HumanBodyBones.LeftLowerArm;
                break;
            case 9:
                newBone = HumanBodyBones.Hips;
                break;
            case 10:
                newBone = HumanBodyBones.LeftLowerLeg;
                break;
            case 11:
                newBone = HumanBodyBones.LeftFoot;
                break;
            
            default:
                break;
        }
        return  newBone;
    }

    //アバター購入
    public void UnlockItemUpdate(int avatarID)
    {
        // Adds an UNLOCK entry for a new ID or sets the first existing entry to UNLOCK, so
        // repeated purchases add no duplicates. The result is then saved.
        bool hasunlock = SingletonMonoBehaviour<TSaveDataManager>.instance.data.avatarDataList
            .Any(x => x.avatarID == avatarID);
        
        if (!hasunlock)
        {
            AvatarUnlock avatar = new AvatarUnlock();
            avatar.avatarID = avatarID;
            avatar.unlockState = (int) AvaterState.UNLOCK;
            SingletonMonoBehaviour<TSaveDataManager>.instance.data.avatarDataList.Add(avatar);
        }
        else
        {
            SingletonMonoBehaviour<TSaveDataManager>.instance.data.avatarDataList
                .Where(x => x.avatarID == avatarID).First().unlockState = (int) AvaterState.UNLOCK;
        }

        SingletonMonoBehaviour<TSaveDataManager>.instance.Save();
    }


    public void Save()
    {
        adata.skinID = -1;
        // Hands adata to the save data before it is written out.
        SingletonMonoBehaviour<TSaveDataManager>.instance.data.avaterData = adata;
        SingletonMonoBehaviour<TSaveDataManager>.instance.Save();
    }

    /// <summary>
    /// Reloads the save data and takes its avaterData as adata.
    /// </summary>
    public void Load()
    {
        SingletonMonoBehaviour<TSaveDataManager>.instance.Load();
        adata = SingletonMonoBehaviour<TSaveDataManager>.instance.data.avaterData;
    }

    /// <summary>
    /// With loadToSetting false, the in-memory save data is used without reading storage again.
    /// Each stored ID is then applied in turn: head parts, body parts, hair, then skins.
    /// </summary>
    public void LoadSetItems(bool loadToSetting = true)
    {
        if (loadToSetting)
        {
            Load();    
        }
        
        adata = SingletonMonoBehaviour<TSaveDataManager>.instance.data.avaterData;
        adata.skinID = -1;

        LoadDataApply(adata.headID);
        LoadDataApply(adata.eyeID);
        LoadDataApply(adata.faceID);
        LoadDataApply(adata.noseID);
        LoadDataApply(adata.mouthID);
        LoadDataApply(adata.earID);
        
        LoadDataApply(adata.spineID);
        LoadDataApply(adata.hipID);
        LoadDataApply(adata.handID);
        LoadDataApply(adata.lowArmID);
        LoadDataApply(adata.upperArmID);
        LoadDataApply(adata.lowerLegID);
        LoadDataApply(adata.footID);
        LoadDataApply(adata.hairID);
        
        LoadDataApply(adata.skinID);
        LoadDataApply(adata.topsID);
        LoadDataApply(adata.bottomID);
    }

    /// <summary>
    /// -1 means nothing is stored for that slot, and IDs missing from the accessory list are
    /// skipped too. Everything else is applied with isLoad set.
    /// </summary>
    public void LoadDataApply(int targetID)
    {
        if (targetID != -1)
        {
            var targetitem = GetItemData(targetID);
            if (targetitem != null)
            {
                SetItem(targetitem,true);
            }    
        }
        
    }

    /// <summary>
    /// List.Find returns null when no row has the ID, which LoadDataApply checks for.
    /// </summary>
    public Google2u.AccessoriesListRow GetItemData(int id)
    {
        Google2u.AccessoriesListRow tmp = Google2u.AccessoriesList.Instance.Rows
            .Find(x => x._avterID == id);
        return tmp;
    }


    /// <summary>
    /// Returns true only when some save entry for the ID has state UNLOCK. No entry, or only LOCK
    /// entries, gives false.
    /// </summary>
    public bool IsItemUnLock(Google2u.AccessoriesListRow data)
    {
        bool tmp = true;

        if (!SingletonMonoBehaviour<TSaveDataManager>.instance.data.avatarDataList.Any(x => x.avatarID == data._avterID))
        {
            tmp = false;
        } else if (SingletonMonoBehaviour<TSaveDataManager>.instance.data.avatarDataList.Any(x => x.avatarID == data._avterID && x.unlockState == (int) AvaterState.UNLOCK))
        {
            tmp = true;
        }
        else
        {
            tmp = false;
        }
        
        return tmp;
    }
    
    //指定したマテリアルをスキンに適応させる
    private void ReplaceMaterials(Material changeMat)
    {
        // Does nothing when there is no ObjectManager or no skin object.
        if (ObjectManager.instance == null || ObjectManager.instance.skinObject == null)return;


        Renderer renderer = ObjectManager.instance.skinObject.GetComponent<Renderer>();

        // Renderer.materials returns an array copy, so the slot is changed on the copy and the
        // whole array is assigned back.
        Material[] mats = renderer.materials;
        mats[skinMaterialID] = changeMat;
        renderer.materials = mats;
    }
}
