/*
 * Gives access to one loaded custom native template ad: its template id, image bytes and text by
 * asset key, asset names, and click and impression reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // ICustomNativeTemplateClient is an interface for custom native templates.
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
