/*
 * Routes clicks from a set of NGUI buttons to one of three optional callbacks. Awake hooks every
 * button in buttonList to ButtonClickEvent. That handler reads the AlertButton component on the
 * clicked button and calls the YES, NO or ENTER handler. Each handler calls its delegate only when
 * one has been assigned, and a subclass may override them.
 */
using UnityEngine;
public class Alert : MonoBehaviour {
    public UIButton[] buttonList;
    public UILabel title;
    public UILabel info;
    public delegate void ClickYesEvent();
    public ClickYesEvent yes;
    public delegate void ClickNoEvent();
    public ClickNoEvent no;
    public delegate void ClickEnterEvent();
    public ClickEnterEvent enter;

    public enum BUTTON_TYPE{
        YES,
        NO,
        ENTER
    }

    void Awake() {
        for (int i = 0; i < buttonList.Length; i++) {
            EventDelegate.Add(buttonList[i].onClick, ButtonClickEvent);
        }
    }

    /// <summary>
    /// ボタンを押したときの処理
    /// </summary>
    public void ButtonClickEvent() {
        // All buttons share this one handler, so NGUI's current button is what tells it which one
        // fired.
        UIButton button = UIButton.current;
        AlertButton targetButton = button.GetComponent<AlertButton>();
        if (targetButton.type == BUTTON_TYPE.YES) {
            YesClickEvent();
        }else if(targetButton.type == BUTTON_TYPE.NO){
            NoClickEvent();
        }else if(targetButton.type == BUTTON_TYPE.ENTER){
            EnterClickEvent();
        }
    }

    /// <summary>
    /// YESを押した場合、移譲処理
    /// </summary>
    public virtual void YesClickEvent(){
        if (yes != null) {
            yes();
        }
    }

    /// <summary>
    /// NOを押した場合、移譲処理
    /// </summary>
    public virtual void NoClickEvent() {
        if (no != null) {
            no();
        }
    }

    /// <summary>
    /// ENTERを押した場合、移譲処理
    /// </summary>
    public virtual void EnterClickEvent(){
        if (enter != null) {
            enter();
        }
    }
}
