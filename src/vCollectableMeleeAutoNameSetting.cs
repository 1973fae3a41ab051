/*
 * Configures a weapon pickup once, at Start, from the ShopItem row whose _itemID equals weaponID,
 * and then removes itself. It sets the pickup's message to the weapon name, adds a WeaponLvLimit,
 * copies damage and stamina cost onto a child vMeleeWeapon, and takes sounds and the hit effect
 * from WeaponDataManager when one exists. A shop weapon that is not a key item is destroyed unless
 * its shop state is 2.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;

public class vCollectableMeleeAutoNameSetting : MonoBehaviour
{
    public int weaponID;
    public bool isKeyItem;
    bool isDebug;

    void Start ()
    {
        vCollectableMelee pickup = gameObject.GetComponent<vCollectableMelee>();
        pickup.message = SingletonMonoBehaviour<TextManager>.Instance.GetWeaponName(weaponID);


        //技術で武器の最低習得レベルを指定
        ShopItemRow item = ShopItem.Instance.Rows.Find(x => x._itemID == weaponID);
        // With no matching row, only the message is set, and the component is removed at the end.
        if (item != null)
        {
            WeaponLvLimit weaponLimit = gameObject.AddComponent<WeaponLvLimit>();
            weaponLimit.techniqueMin = item._techniqueMin;

            if (isKeyItem)
            {
                // Key items get no technique requirement.
                weaponLimit.techniqueMin = 0;
            }
            

            //ダメージとスタミナをスクリプトから設定
            vMeleeWeapon weapon = gameObject.GetComponentInChildren<vMeleeWeapon>();
            if (weapon != null)
            {
                weapon.damage.value = item._damage;
                weapon.staminaCost = item._staminaCost;

                if (SingletonMonoBehaviour<WeaponDataManager>.Instance != null)
                {
                    weapon.audioSource = SingletonMonoBehaviour<WeaponDataManager>.Instance.audioSource;
                    // Fresh lists replace any sounds set on the prefab, so only the sounds from
                    // the table remain.
                    weapon.hitSounds = new List<AudioClip>();
                    weapon.recoilSounds = new List<AudioClip>();
                    weapon.defSounds = new List<AudioClip>();

                    //SE設定
                    if (item._hitSoundID != -1)
                    {
                        weapon.hitSounds.Add(SingletonMonoBehaviour<WeaponDataManager>.Instance.soundList[item._hitSoundID]);
                    }
                    if (item._recoilSoundID != -1)
                    {
                        weapon.recoilSounds.Add(SingletonMonoBehaviour<WeaponDataManager>.Instance.soundList[item._recoilSoundID]);
                    }
                    if (item._defSoundID != -1)
                    {
                        weapon.defSounds.Add(SingletonMonoBehaviour<WeaponDataManager>.Instance.soundList[item._defSoundID]);
                    }

                    if (item._hitEffectID != -1)
                    {
                        weapon.hitParticles = SingletonMonoBehaviour<WeaponDataManager>.Instance.hitEffectList[item._hitEffectID];
                    }

                }

               
            }
            
            //購入対象の武器の場合、購入してなければ削除
            if (item._isShopItem == 1 && isKeyItem == false)
            {
                if (SingletonMonoBehaviour<ShopItemManager>.Instance.GetItemState(weaponID) != 2)
                {
                    if (isDebug == false)
                    {
                        Debug.Log(gameObject.name + "を削除");

                        Destroy(gameObject);
                    }
                    // Returning skips Destroy(this); the component goes with its GameObject.
                    return;
                }
            }

        }

        // Only this setup component is removed; the configured pickup stays.
        Destroy(this);
    }
}
