// Small working replacement for AdMob's GoogleMobileAds.Api.InterstitialAd. Never has an ad unless AdStandIn.TestAdAvailable.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        bool loaded, destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Ignores adUnitId, which AdMob uses to pick the ad unit.
        /// </summary>
        public InterstitialAd(string adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void LoadAd(AdRequest request)
        {
            // Fill is AdStandIn.TestAdAvailable, not an AdMob ad server.
            bool fill = AdStandIn.TestAdAvailable;
            AdStandIn.Later(() =>
            {
                if (destroyed) return;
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
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
}
