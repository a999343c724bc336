using System;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video. OnResumeAfterRewardAdsComplete runs once when the reward is earned; it is
/// cleared then, when the video closes and when none is loaded, so a retry never rewards twice.
/// </summary>
public static class RewardAds
{
    const string rewardUnitId = "ca-app-pub-3940256099942544/5224354917";
    public static event GameController.NoParamDelegate OnResumeAfterRewardAdsComplete;
    public static RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

    static RewardAds()
    {
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
    }

    static void HandleRewardBasedVideoRewarded(object sender, Reward reward)
    {
        GameController.NoParamDelegate complete = OnResumeAfterRewardAdsComplete;
        OnResumeAfterRewardAdsComplete = null;
        if (complete != null)
            complete();
        else if (MenuUI.instance)
            MenuUI.instance.GiveVideoReward();
    }

    static void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {
        OnResumeAfterRewardAdsComplete = null;
        if (UIG.instance)
            UIG.instance.CloseVideoReward();
        RequestRewardVideo();
        SetRewardButton();
    }

    static void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        SetRewardButton();
    }

    // The main menu's reward button follows the loaded state.
    static void SetRewardButton()
    {
        if (MainMenu.instance)
            MainMenu.instance.SetRewardButtonActive();
    }

    public static void RequestRewardVideo()
    {
        if (!rewardBasedVideo.IsLoaded())
            rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardUnitId);
    }

    public static void ShowRewardVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            OnResumeAfterRewardAdsComplete = null;
            if (UIG.instance)
                UIG.instance.HasNoVideoReward();
        }
    }
}
