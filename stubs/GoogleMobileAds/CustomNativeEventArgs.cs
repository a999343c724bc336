// Small working replacement for AdMob's GoogleMobileAds.Api.CustomNativeEventArgs (only named by the unused IAdLoaderClient).
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
    }
}
