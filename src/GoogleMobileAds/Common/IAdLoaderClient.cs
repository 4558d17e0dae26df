using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This class represents a request to load an ad. It is created using a builder pattern, thusly:
    //
    // var adLoader = new AdLoader.Builder ("the ad unit ID").Build ();
    // adLoader.LoadAd(new AdRequest.Builder().Build());
    //
    // The ad loader object created by the builder is simply a handle to a native ad loader object, and
    // it will go out of scope at the end of statement. This is OK, because the ad loader will
    // hold onto the builder object until the async ad request chain completes.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Both events can end a request, so subscribe to them before calling LoadAd.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads an ad using the ad loader.
        void LoadAd(AdRequest request);
    }
}
