using System;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video. OnResumeAfterRewardAdsComplete runs once when the reward is earned; it is
/// cleared then, and when the video closes, so a retry never rewards twice.
/// </summary>
public static class RewardAds
{
    const string rewardUnitId = "ca-app-pub-3940256099942544/5224354917";
    public static event Action OnResumeAfterRewardAdsComplete;
    public static RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

    static RewardAds()
    {
        rewardBasedVideo.OnAdRewarded += (sender, reward) =>
        {
            Action complete = OnResumeAfterRewardAdsComplete;
            OnResumeAfterRewardAdsComplete = null;
            if (complete != null)
                complete();
            else if (MenuUI.instance)
                MenuUI.instance.GiveVideoReward();
        };
        rewardBasedVideo.OnAdClosed += (sender, e) =>
        {
            OnResumeAfterRewardAdsComplete = null;
            RequestRewardVideo();
            SetRewardButton();
        };
        rewardBasedVideo.OnAdLoaded += (sender, e) => SetRewardButton();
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
            rewardBasedVideo.Show();
    }
}
