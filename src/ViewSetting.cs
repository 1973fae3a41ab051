/*
 * Drives a settings screen. On Start, each toggle is set from saved data, and each later toggle
 * change is written back and saved at once. The back and menu buttons leave the screen. All
 * subscriptions are tied to this GameObject and are disposed with it.
 */
using UnityEngine;
using UniRx;
using UnityEngine.SceneManagement;

public class ViewSetting : GameCore
{

    public UIToggle toggleAA;
	public UIToggle toggleBloom;
	public UIToggle toggleVSync;
	public UIToggle toggleColor;
	public UIToggle showFPS;

	public UIToggle camX;
	public UIToggle camY;

	public UIToggle resolution;
	public UIToggle vlow;
	public UIToggle low;
	public UIToggle nomal;
	public UIToggle high;
	public UIToggle vhigh;

	public NguiButtonRx backButton;
	public NguiButtonRx menuButton;
	public NguiButtonRx retryButton;
	/// <summary>
	/// When true, the back button unloads this scene and signals unloadStream instead of loading
	/// MainMenu.
	/// </summary>
	public bool backButtonDestroy = false;

	/// <summary>
	/// Emits true only from the back-button path, just before the ViewSetting scene is unloaded.
	/// </summary>
	public UniRx.Subject<bool> unloadStream = new UniRx.Subject<bool>();

	void Start(){

        var saveDataManager = SingletonMonoBehaviour<TSaveDataManager>.Instance;

        // Init runs before any field of data is read below.
        saveDataManager.Init();

        toggleAA.value			    = saveDataManager.data.isAA;
        toggleBloom.value			= saveDataManager.data.isBloom;
        toggleColor.value			= saveDataManager.data.isPhotoFilter;
        toggleVSync.value			= saveDataManager.data.isVSync;
        camX.value = saveDataManager.data.camXReversal;
        camY.value = saveDataManager.data.camYReversal;
        showFPS.value = saveDataManager.data.showFPS;
        resolution.value = saveDataManager.data.isResolutionHalf;        

        // specType maps 4, 2, 0, 1 and 3 to vlow, low, nomal, high and vhigh. Any other value
        // leaves all five unset.
        if (saveDataManager.data.specType == 4) {
            vlow.value = true;
        } else if (saveDataManager.data.specType == 2) {
            low.value = true;
        } else if (saveDataManager.data.specType == 0) {
            nomal.value = true;
        } else if (saveDataManager.data.specType == 1) {
            high.value = true;
        } else if (saveDataManager.data.specType == 3) {
            vhigh.value = true;
        }

        //################## 反転関連
        camX.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.camXReversal = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

        camY.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.camYReversal = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

        //################## AA
        toggleAA.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.isAA = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

		//################## Bloom
		toggleBloom.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.isBloom = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

        //################## フォトフィルター
        toggleColor.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.isPhotoFilter = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

		//################## VSync
		toggleVSync.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.isVSync = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

		resolution.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.isResolutionHalf = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

		showFPS.ObserveEveryValueChanged(t => t.value).Skip(1).Subscribe(x => {
            saveDataManager.data.showFPS = x;
            saveDataManager.Save();
        }).AddTo(gameObject);

        // These act as a radio group: only a toggle turning on writes its code. Without Skip, the
        // toggle already selected above fires once at start. For example, a stored 2 makes low
        // emit true and saves 2 again.
        vlow.ObserveEveryValueChanged(t => t.value).Where(x => x == true).Subscribe(x => {
            saveDataManager.data.specType = 4;
            saveDataManager.Save();
        }).AddTo(gameObject);

		low.ObserveEveryValueChanged(t => t.value).Where(x => x == true).Subscribe(x => {
            saveDataManager.data.specType = 2;
            saveDataManager.Save();
        }).AddTo(gameObject);

		nomal.ObserveEveryValueChanged(t => t.value).Where(x => x == true).Subscribe(x => {
            saveDataManager.data.specType = 0;
            saveDataManager.Save();
        }).AddTo(gameObject);

		high.ObserveEveryValueChanged(t => t.value).Where(x => x == true).Subscribe(x => {
            saveDataManager.data.specType = 1;
            saveDataManager.Save();
        }).AddTo(gameObject);

		vhigh.ObserveEveryValueChanged(t => t.value).Where(x => x == true).Subscribe(x => {
            saveDataManager.data.specType = 3;
            saveDataManager.Save();
        }).AddTo(gameObject);

		// First() completes the subscription after one click, so further clicks are ignored.
		backButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click).First().Subscribe(x => {
			if(!backButtonDestroy){
				this.LoadScene("MainMenu");
			}else{
				// Subscribers receive true before the unload call is made.
				unloadStream.OnNext(true);
				SceneManager.UnloadScene("ViewSetting");
			}
		}).AddTo(this.gameObject);

		// Handles only the first click and always goes to MainMenu, whatever backButtonDestroy is
		// set to.
		menuButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click).First().Subscribe(x => {
			this.LoadScene("MainMenu");
		}).AddTo(this.gameObject);
		
	}
}
