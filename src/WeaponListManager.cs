/*
 * Singleton exposing the weapon prefab array that WeaponEquipment indexes by item ID.
 */
using UnityEngine;
using Google2u;

public class WeaponListManager : SingletonMonoBehaviour<WeaponListManager> {

    public GameObject[] weaponList;

}
