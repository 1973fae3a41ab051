using UnityEngine;

#if UNITY_EDITOR
#endif

public class GameSpeed : SingletonMonoBehaviour<GameSpeed> {

    public bool speed_ON = false;

    private void Start(){

        SetSpeed();

    }

    public void SetVsync(bool value) {
        speed_ON = value;
        SetSpeed();
    }

    public void SetSpeed() {
        if (speed_ON) {
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = 60;
        } else {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 30;
        }
    }

}
