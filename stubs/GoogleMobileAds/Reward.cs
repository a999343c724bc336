// Small working replacement for AdMob's GoogleMobileAds.Api.Reward (the reward of a watched video).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
