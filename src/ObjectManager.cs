/*
 * Holds scene references that other managers read through its singleton instance. Among them are
 * the default hair that AvatarManager shows and hides, and the default skin material and skin
 * object whose renderer gets material swaps.
 */
using UnityEngine;
using Invector.CharacterController;

public class ObjectManager : SingletonMonoBehaviour<ObjectManager>
{
    /// <summary>
    /// プレイヤークラス
    /// </summary>
    public vThirdPersonController player;

    /// <summary>
    /// プレイヤーのアニメーション
    /// </summary>
    public Animator playerAnim;

    /// <summary>
    /// プレイヤーの頭部
    /// </summary>
    public Transform headTransform;


    public ButtonViewChangeParams buttons;
    
    /// <summary>
    /// プレイヤー中心にくるクラス
    /// </summary>
    public MoveCamera moveCamera;

    public TutorialManager t1;
    public TutorialManager t2;

    public Camera camera;

    public ScreenCaptureManager capture;

    public GameObject defaultHair;

    public Material defaultSkinMaterial;

    public GameObject skinObject;

    public GameObject missionEffect;
}
