using System;
using GoogleMobileAds.Api;

/// <summary>
/// Interstitial ads. OnResumeAfterAdsClose runs once after the shown ad closes and is then
/// cleared, so no handler is left for a later scene; a new ad is then requested.
/// </summary>
public static class GAds
{
    const string interstitialUnitId = "ca-app-pub-3940256099942544/1033173712";
    public static event GameController.NoParamDelegate OnResumeAfterAdsClose;
    static InterstitialAd interstitial;

    /// <summary>
    /// An interstitial shows once, so each request makes a new one (at menu start and after a close).
    /// </summary>
    public static void RequestInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(interstitialUnitId);
        interstitial.OnAdClosed += AdClosed;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    static void AdClosed(object sender, EventArgs e)
    {
        GameController.NoParamDelegate resume = OnResumeAfterAdsClose;
        OnResumeAfterAdsClose = null;
        RequestInterstitial();
        if (resume != null)
            resume();
    }

    public static bool IfInterstitialAdsAppear()
    {
        return interstitial != null && interstitial.IsLoaded();
    }

    public static void ShowAds()
    {
        interstitial.Show();
    }

    public static bool CheckIfRewardAppear()
    {
        return RewardAds.rewardBasedVideo.IsLoaded();
    }
}
