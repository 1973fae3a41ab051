/*
 * Test helper that waits for soubi to become true, checked each frame and handled once. It then
 * marks the weapon's collectable to be destroyed on drop and equips it on the shared player
 * controller.
 */
using UnityEngine;
using UniRx;
using System;
using Invector.CharacterController;
using Invector;

public class BukiTest : MonoBehaviour
{
  public vThirdPersonController player;

  public GameObject buki;
  
  public bool soubi;

	void Start ()
  {
    player = vThirdPersonController.instance;
    this.ObserveEveryValueChanged(x => soubi).Where(x => x == true).First()
      .Subscribe(x => {

        vCollectableMelee vcm = buki.GetComponent<vCollectableMelee>();

        vcm.destroyOnDrop = true;

        player.SetWeapon(buki);
    })
      .AddTo(this.gameObject);

  }

	
	// Update is called once per frame
	void Update () {
		
	}
}
