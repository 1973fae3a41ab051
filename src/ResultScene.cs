/*
 * Shows the experience earned from a finished mission and offers a rewarded video that doubles it.
 * Start looks up the mission's level row, adds its value to the saved total, and tweens both
 * labels up to that value; ObserveEveryValueChanged copies the tweened ints into the labels. When
 * the total tween completes, a review prompt may be loaded additively. Pressing next advances the
 * review counter, if the review check passes, before returning to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UniRx;
using DG.Tweening;
using Google2u;
using UnityEngine.Advertisements;
using SocialConnector;

public class ResultScene : SingletonMonoBehaviour<ResultScene>
{

    public NguiButtonRx nextButton;

    //スコア
    public UILabel scoreLabel;
    public int scoreLabelValue;
    //スコアトータル
    public UILabel scoreTotalLabel;
    public int scoreTotalLabelValue;

    //スコア加算にかける時間
    public float tweenTime = 1f;

    //動画ボタンルート
    public LocalizeImg movieButtonRoot;
    public NguiButtonRx movieButton;

    //獲得経験値
    int getExp;

    // The review is asked for at most once per result screen.
    bool reviewAsked;

    void Start()
    {
        nextButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x =>
            {
                if (CheckReviewState())
                {
                    UpdateReviewInterval();
                }

                SingletonMonoBehaviour<LevelManager>.Instance.sceneManager.LoadScreen("MainMenu");
            }).AddTo(gameObject);

        //獲得スコア
        this.ObserveEveryValueChanged(x => scoreLabelValue)
            .Subscribe(x =>
            {
                // The label follows the int field, which the DOTween tween writes on each step.
                scoreLabel.text = x.ToString();
            });

        //累計スコア
        this.ObserveEveryValueChanged(x => scoreTotalLabelValue)
            .Subscribe(x =>
            {
                scoreTotalLabel.text = x.ToString();
            });

        // Replaces any serialized movieButton with the button on the object that movieButtonRoot
        // reports as current.
        movieButton = movieButtonRoot.GetCurrentGameObject().GetComponent<NguiButtonRx>();
        movieButton.OnButtonClickObservable
            .Where(x => x.state == NguiButtonRx.ButtonState.Click)
            .Subscribe(x =>
            {
                //タップ不能に
                PlayMovie();

                // PlayMovie has already hidden the button root, so when no ad is ready the button
                // disappears and nothing plays.
                if (Advertisement.IsReady())
                {
                    var options = new ShowOptions { resultCallback = MoviePlayComplate };
                    Advertisement.Show("rewardedVideo", options);
                }
            })
            .AddTo(gameObject);

        //動画再生準備が出来てない場合は非表示
        if (Advertisement.IsReady() == false)
        {
            movieButton.gameObject.SetActive(false);
        }


        // A row for the mission's RcmLevel must exist; otherwise Find returns null and reading
        // _Value throws.
        RcmLevelRow levelRow = RcmLevel.Instance.Rows.Find(x => x._Level == SingletonMonoBehaviour<MissionManager>.instance.data._RcmLevel);

        SetExp(levelRow._Value);
        // Both calls use the same row value: a value of 50 counts both labels from 0 to 50 and
        // adds 50 to totalExp.
        SaveExp(levelRow._Value);
    }



    public void SetExp(int value)
    {
        getExp = value;
        Debug.Log("getExp=" + getExp);
        ShowScore(getExp);
        ShowScoreTotal(getExp);
    }



    void ShowScore(int value)
    {

        // The tween starts from the field's current value, so a later call continues from where
        // the label stands, for example from 50 to 100 after the reward.
        var tweenerScore = DOTween.To(() => scoreLabelValue, x => scoreLabelValue = x, value, tweenTime);

    }

    void ShowScoreTotal(int value)
    {
        var tweenerScore = DOTween.To(() => scoreTotalLabelValue, x => scoreTotalLabelValue = x, value, tweenTime)
        .OnComplete(() =>
        {
            // The review check runs after the total finishes counting; after the reward it finds
            // the review already asked for.
            ShowReview();
        });

        //レビュー表示
    }

    void ShowReview()
    {
        // The flag is set before the interval filter runs, so a screen whose interval is not a
        // multiple of five still counts as asked.
        if (CheckReviewState() == false || reviewAsked)
        {
            return;
        }
        reviewAsked = true;
        // reviewInterval is read once, on subscription; at 0, 5, 10 and so on, the Review scene
        // loads 15 frames later.
        Observable.Return(0)
           .Where(x => SingletonMonoBehaviour<TSaveDataManager>.instance.data.reviewInterval % 5 == 0)
           .DelayFrame(15)
           .First()
           .Subscribe(x =>
               {
                   UnityEngine.SceneManagement.SceneManager.LoadScene("Review", LoadSceneMode.Additive);
               }).AddTo(gameObject);
    }

    //動画再生ボタンを画面から非表示
    public void PlayMovie()
    {
        movieButtonRoot.gameObject.SetActive(false);
    }

    //動画再生が完了できたなら
    void MoviePlayComplate(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only Finished grants a reward. SetReward adds getExp to totalExp again and
                // tweens the labels to double, so 50 shows as 100 and 100 is saved for the run.
                SetReward();
                break;

            case ShowResult.Skipped:
                //何もしない
                Debug.Log("スキップされました");
                break;

            case ShowResult.Failed:
                Debug.LogError("広告が表示されなかった");
                break;
        }
    }


    //動画再生完了後ボタンが押されたなら
    void SetReward()
    {
        //動画ボタンを非表示
        movieButton.gameObject.SetActive(false);

        //累計値だけ再加算
        SaveExp(getExp);

        //経験値を追加で受け取り+レベルアップ処理
        SetExp(getExp * 2);



        Debug.Log("動画再生完了");

    }

    public void SaveExp(int value)
    {
        // Adds and saves at once; this runs once in Start and again after a finished video.
        SingletonMonoBehaviour<TSaveDataManager>.instance.data.totalExp += value;
        SingletonMonoBehaviour<TSaveDataManager>.instance.Save();
    }

    public bool CheckReviewState()
    {
        bool isCheckReview = true;
        // The review is eligible only when RewardStageCheck(10) passes and hasReview is false.
        if (SingletonMonoBehaviour<ScsUtilManager>.Instance.RewardStageCheck(10) == false)
        {
            isCheckReview = false;
        }

        if (SingletonMonoBehaviour<TSaveDataManager>.instance.data.hasReview == true)
        {
            isCheckReview = false;
        }

        return isCheckReview;
    }
    public void UpdateReviewInterval()
    {
        SingletonMonoBehaviour<TSaveDataManager>.instance.data.reviewInterval++;
        // Wraps from 100 back to 0, keeping the counter in 0–99; both 0 and 95 pass ShowReview's
        // multiple-of-five test.
        if (SingletonMonoBehaviour<TSaveDataManager>.instance.data.reviewInterval == 100)
        {
            SingletonMonoBehaviour<TSaveDataManager>.instance.data.reviewInterval = 0;
        }
        SingletonMonoBehaviour<TSaveDataManager>.instance.Save();
    }
}
