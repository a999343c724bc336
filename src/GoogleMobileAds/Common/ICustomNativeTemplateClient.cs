/*
 * Custom native ad access: text and image bytes are fetched by asset key, the keys are listed by
 * GetAvailableAssetNames, and clicks and impressions are reported back.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
