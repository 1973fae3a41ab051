/*
 * Shows one weapon choice. SetData stores a shop row and displays its title text, and after Start
 * each click re-emits that row on selectStream, which NCMBScene subscribes to for equipping.
 */
using UnityEngine;
using System;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;

public class NCMBWeaponButton : MonoBehaviour
{
  public NguiButtonRx button;
  public UILabel title;
  public Google2u.ShopItemRow data;
  public Subject<Google2u.ShopItemRow> selectStream = new Subject<Google2u.ShopItemRow>();

  void Start ()
  {
    button.OnButtonClickObservable
    .Where( x => x.state == NguiButtonRx.ButtonState.Click)
    .Subscribe( x => 
    {
      selectStream.OnNext( data);
    }).AddTo( this.gameObject);
  }

  public void SetData( Google2u.ShopItemRow d)
  {
    data = d;
    title.text = SingletonMonoBehaviour<TextManager>.Instance.GetItemTitleText( d._itemID);
  }
}
