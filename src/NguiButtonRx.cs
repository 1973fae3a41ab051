/*
 * Turns NGUI press, release and click events into one observable stream that carries this
 * component. Awake finds or adds a UIEventTrigger and hooks three handlers to it. Each handler
 * sets state before pushing this object, so subscribers read state to learn which event occurred.
 * A press records its start time, and Update emits LongTap after more than one second of holding,
 * at most once per press.
 */
using UnityEngine;
using UniRx;
using System;

/// <summary>
/// NGUIのボタンイベントをRxで通知するスクリプト
/// 押下、リリース、クリック、長押しを通知する
/// </summary>
public class NguiButtonRx : MonoBehaviour {

    /// <summary>
    /// 対象のボタン
    /// </summary>
    public UIButton button;

    /// <summary>
    /// ボタンイベントを受け取るトリガー
    /// </summary>
    private UIEventTrigger trigger;

    /// <summary>
    /// Kept private so outside code can subscribe through the property but cannot push events.
    /// </summary>
    private Subject<NguiButtonRx> buttonClickStream = new Subject<NguiButtonRx>();
    public IObservable<NguiButtonRx> OnButtonClickObservable {
        get {
            return buttonClickStream.AsObservable();
        }
    }

    #region 長押し用変数
    /// <summary>
    /// 押し始めた時刻
    /// </summary>
    private DateTime pressStartTime;

    /// <summary>
    /// 押されている時間
    /// </summary>
    private TimeSpan checkTime;

    /// <summary>
    /// 押されているか
    /// </summary>
    private bool isPress;

    /// <summary>
    /// 長押しを通知済みか
    /// </summary>
    private bool isLongTap;
    #endregion

    /// <summary>
    /// ボタンの状態
    /// </summary>
    public ButtonState state = ButtonState.None;

    public enum ButtonState {
        Press,
        Release,
        Click,
        LongTap,
        DoubleClick,
        None
    }

    void Awake() {
        state = ButtonState.None;
        // Replaces any Inspector value with this object's own UIButton.
        button = GetComponent<UIButton>();
        trigger = GetComponent<UIEventTrigger>();
        if (trigger == null) {
            trigger = gameObject.AddComponent<UIEventTrigger>();
        }

        #region 独自のボタンイベントを登録する
        EventDelegate.Add(trigger.onPress, OnButtonPressEvent);
        EventDelegate.Add(trigger.onRelease, OnButtonPressRelease);
        EventDelegate.Add(trigger.onClick, OnButtonPressClick);
        #endregion
    }

    /// <summary>
    /// ボタンが押された場合の処理
    /// </summary>
    private void OnButtonPressEvent() {
        pressStartTime = DateTime.Now;
        isLongTap = false;
        isPress = true;
        state = ButtonState.Press;
        // state is set before OnNext because subscribers receive this object and read state from
        // it.
        buttonClickStream.OnNext(this);
    }

    /// <summary>
    /// ボタンが離された場合の処理
    /// </summary>
    private void OnButtonPressRelease() {
        state = ButtonState.Release;
        buttonClickStream.OnNext(this);
        // With isPress false, Update stops timing until the next press.
        isLongTap = false;
        isPress = false;
    }

    /// <summary>
    /// ボタンがクリックされた場合の処理
    /// </summary>
    private void OnButtonPressClick() {
        state = ButtonState.Click;
        buttonClickStream.OnNext(this);
        isLongTap = false;
        isPress = false;
    }

    public int id;

    /// <summary>
    /// ボタンの切り替えを行う
    /// </summary>
    /// <param name="value"></param>
    public void ButtonEnabled(bool value) {
        if (value) {
            button.enabled = true;
            button.state = UIButtonColor.State.Normal;
        } else {
            button.enabled = false;
            button.state = UIButtonColor.State.Disabled;
        }
    }

    void Update() {
        // 1秒以上押されていたら長押しを通知する
        if (isPress && !isLongTap) {
            checkTime = DateTime.Now - pressStartTime;
            // A press starting at t emits LongTap on the first frame where elapsed time passes one
            // second, for example t+1.02 s. isLongTap then blocks repeats for that press.
            if (checkTime.TotalSeconds > 1) {
                state = ButtonState.LongTap;
                buttonClickStream.OnNext(this);
                isLongTap = true;
            }
        }
    }
}
