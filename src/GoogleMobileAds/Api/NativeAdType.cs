namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native Ad Template type.
    /// </summary>
    /// <remarks>
    /// Enum value zero-based.
    /// </remarks>
    public enum NativeAdType
    {
        /// <summary>
        /// AdMob custom native ad.
        /// </summary>
        CustomTemplate = 0,
    }
}
