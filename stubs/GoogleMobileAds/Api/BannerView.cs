// Ad SDK stand-in: the types that src/GoogleMobileAds and the AdMob script need and do not hold. Plain:
// no ad is fetched; a banner view only records whether it was loaded and is shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { Position = position; }

        public AdPosition Position { get; private set; }
        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request) { IsLoaded = true; }
        public void Show() { IsShown = true; }
        public void Hide() { IsShown = false; }
    }
}
