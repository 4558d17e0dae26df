using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Represents a native ad format defined & configured using the DFP front end.
    // https://developers.google.com/mobile-ads-sdk/docs/dfp/native/native-styles
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the identifier of the template this ad was built from.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the raw image bytes stored under the asset key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// These names are the keys accepted by GetText and GetImageByteArray.
        /// </summary>
        List<string> GetAvailableAssetNames();

        // Gets the string for the given key. If key does not exists, this returns the string for
        // the first available asset.
        string GetText(string key);

        // Performs the click action.
        void PerformClick(string assetName);

        // Records the impression.
        void RecordImpression();
    }
}
