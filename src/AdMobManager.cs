/*
 * Wraps the AdMob rewarded video: Start takes the shared ad instance, builds one request,
 * subscribes to its events once and starts loading. Show keeps a callback and plays the ad only if
 * one is loaded. The rewarded event then runs that callback, and the closed event loads a fresh ad
 * so a later Show can play. Callers should check IsReady first, because Show does nothing and
 * keeps no callback while no ad is loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UniRx;
using System;

public class AdMobManager :  SingletonMonoBehaviour<AdMobManager>
{
    public enum AdMobState
    {
        START,
        COMPLATE,
        ERROR,
    }

    public string admobIDAndroid;



    private AdRequest request;
    private Action rewardedHandler;

    /// <summary>
    /// Guards against subscribing the handlers twice on the shared ad instance. Being public, it
    /// can also be preset to skip subscription entirely.
    /// </summary>
    public bool rewardBasedEventHandlersSet;

    private RewardBasedVideoAd rewardBasedVideo;

    void Start()
    {


        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // admob再生準備
        request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();


        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            Debug.Log("Admob:イベント設定完了");
            rewardBasedEventHandlersSet = true;
        }

        // admobIDAndroid is the only unit ID used, with no platform check.
        rewardBasedVideo.LoadAd(request, admobIDAndroid);
    }


    public void Show(Action handler)
    {
        if (rewardBasedVideo.IsLoaded())
        {
            // The handler is replaced only when an ad actually plays, so a Show call made while
            // nothing is loaded leaves the earlier handler in place.
            rewardedHandler = handler;
            Debug.Log("Admob再生");
            rewardBasedVideo.Show();
        }
    }

    public bool IsReady()
    {

        return rewardBasedVideo.IsLoaded();
    }


    private void HandleRewardBasedVideoLeftApplication(object sender, EventArgs e)
    {
    }

    private void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {


        // Reloads after closing so the next Show has an ad, and skips the request if one is
        // somehow already loaded.
        if (!rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.LoadAd(request, admobIDAndroid);
        }
    }

    private void HandleRewardBasedVideoRewarded(object sender, Reward e)
    {
        Debug.Log("動画完了");
        // Runs the callback kept by the most recent Show that played an ad.
        rewardedHandler();
    }

    private void HandleRewardBasedVideoStarted(object sender, EventArgs e)
    {
    }
    private void HandleRewardBasedVideoOpened(object sender, EventArgs e)
    {
    }

    private void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    private void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        Debug.Log("Admob:HandleRewardBasedVideoLoaded");
    }
}
