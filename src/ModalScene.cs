/*
 * Shows a server-registration dialog whose label and submit button follow currentState. A
 * published stream of state changes feeds one handler per state, and only COMPLATE and ERROR
 * reveal the button. The first click leaves for the MainMenu scene.
 */
using UnityEngine;
using UniRx;

public class ModalScene : MonoBehaviour
{

    public enum STATE
    {
        IDLE,
        CONNECT,
        COMPLATE,
        ERROR,
    }

    public UILabel text;
    public NguiButtonRx submitButton;


    public STATE currentState;


    void Awake()
    {
        // Starts with an empty label and a hidden button until the first state value arrives.
        text.text = string.Empty;
        submitButton.gameObject.SetActive(false);
    }

    void Start()
    {

        // ObserveEveryValueChanged polls the field every frame; Publish plus Connect lets all four
        // handlers share that one poll.
        var stateChange = this.ObserveEveryValueChanged(x => currentState).Publish();
        stateChange.Connect();

        stateChange.Where(x => x == STATE.CONNECT)
            .Subscribe(x =>
            {
                text.text = "サーバーに登録中です";
                submitButton.gameObject.SetActive(false);
            }).AddTo(this.gameObject);

        stateChange.Where(x => x == STATE.IDLE)
            .Subscribe(x =>
            {
                // IDLE shows the same in-progress text as CONNECT.
                text.text = "サーバーに登録中です";
                submitButton.gameObject.SetActive(false);
            }).AddTo(this.gameObject);

        stateChange.Where(x => x == STATE.COMPLATE)
            .Subscribe(x =>
            {
                text.text = "登録が完了しました";
                submitButton.gameObject.SetActive(true);


            }).AddTo(this.gameObject);


        stateChange.Where(x => x == STATE.ERROR)
          .Subscribe(x =>
          {
              text.text = "登録に失敗しました";
              submitButton.gameObject.SetActive(true);
          }).AddTo(this.gameObject);

        // First stops after one click, so the scene change cannot run twice.
        submitButton.OnButtonClickObservable.Where(x => x.state == NguiButtonRx.ButtonState.Click)
          .First().
          Subscribe(x =>
         {
             //ここでシーンを戻る
             UnityEngine.SceneManagement.SceneManager.UnloadScene("MenuScene");
             UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
         }).AddTo(this.gameObject);

    }


}
