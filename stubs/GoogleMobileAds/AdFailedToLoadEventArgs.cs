// Small working replacement for AdMob's GoogleMobileAds.Api.AdFailedToLoadEventArgs.
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs { }
}
