// Small working replacement for AdMob's GoogleMobileAds.Api.RewardBasedVideoAd (pre-v6 singleton). Never has an ad unless AdStandIn.TestAdAvailable.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
        internal bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>
        /// Ignores request and adUnitId; fill is AdStandIn.TestAdAvailable, not AdMob's server.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            bool fill = AdStandIn.TestAdAvailable;
            AdStandIn.Later(() =>
            {
                if (fill)
                {
                    loaded = true;
                    if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
                }
                else if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
            });
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            AdStandIn.Later(() =>
            {
                // Every shown video rewards here; in AdMob a video skipped early does not.
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}
