/*
 * Singleton holding Inspector-assigned audio and hit-effect assets, with no logic of its own.
 */
using UnityEngine;
using Google2u;

public class WeaponDataManager : SingletonMonoBehaviour<WeaponDataManager> {

    public GameObject audioSource;
    public AudioClip[] soundList;
    public GameObject[] hitEffectList;

}
