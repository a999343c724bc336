// Small working replacement for AdMob's GoogleMobileAds.Api.AdRequest (built with new AdRequest.Builder().Build()).
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
