/*
 * Applies the saved view settings to this camera's effects, vsync, optional navigator and FPS
 * display, and screen size. Start calls it once, and it can be called again after settings change.
 */
using CompassNavigatorPro;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UnityStandardAssets.ImageEffects;

public class LoadCameraSetting : MonoBehaviour
{
  public FXAA fxaa;

  public BloomOptimized bloom;

  public AmplifyOcclusionEffect ao;

  public AmplifyColorEffect ace;

  public GameObject fps;

  public CompassPro navigator;
  void Start()
  {
    UpdateViewSetting();
  }

  public void UpdateViewSetting()
  {
    var td = TSaveDataManager.Instance;

    GameSpeed.Instance.SetVsync(td.data.isVSync);

    fxaa.enabled = td.data.isAA;
    bloom.enabled = td.data.isBloom;

    ace.enabled = td.data.isPhotoFilter;

    if (navigator != null) {

       navigator.enabled = td.data.showNavigator;
    }

    if (fps != null) {

      fps.gameObject.SetActive(td.data.showFPS);
    }

    // The half setting gives 568 by 320, exactly half of the full 1136 by 640.
    if (td.data.isResolutionHalf) {


      ScreenRate.Instance.ChangeSize(568, 320);
    }
    else {
      ScreenRate.Instance.ChangeSize(1136, 640);
    }
  }
}
