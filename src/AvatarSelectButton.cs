/*
 * Category button: a click, accepted only once the scene's buttonEnable is true, asks the scene to
 * build item buttons for typeID, titled with this label's text.
 */
using UnityEngine;
using UniRx;
using System;

public class AvatarSelectButton : MonoBehaviour
{


  public int typeID;

  public AvatarScene scene;

  public NguiButtonRx button;

  public UILabel label;

  void Start()
  {
    this.button.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click)
      .Where(x => scene.buttonEnable == true)
      .Subscribe(x => 
      {
        scene.CreateButtons(typeID,label.text);
      })
      .AddTo(this.gameObject);


  }

}
