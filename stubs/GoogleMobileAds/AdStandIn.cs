// Stand-in only (no AdMob counterpart): the ad stand-in's switch and its event queue. Ad events are raised
// on the next frame (an EngineLoop ticker), never inside LoadAd / Show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class AdStandIn
    {
        // Set only by tests. While false (the default) no ad ever loads: LoadAd raises OnAdFailedToLoad.
        // While true, LoadAd loads an ad, and Show plays it (rewarded: OnAdRewarded then OnAdClosed; interstitial: OnAdClosed).
        public static bool TestAdAvailable;

        static readonly List<Action> pending = new List<Action>();
        static bool ticking;

        internal static void Later(Action a)
        {
            if (!ticking)
            {
                ticking = true;
                EngineLoop.AddTicker(Tick);
            }
            pending.Add(a);
        }

        // A new start: no ad event pending and no video loaded.
        internal static void Reset()
        {
            pending.Clear();
            RewardBasedVideoAd.Instance.loaded = false;
        }

        static void Tick()
        {
            Action[] now = pending.ToArray();
            pending.Clear();
            foreach (Action a in now) a();
        }
    }
}
