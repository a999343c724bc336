// Small working replacement for AdMob's GoogleMobileAds.Api.Reward (the reward of a watched video).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs { }
}
