using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common.Mediation.UnityAds
{
    /// <summary>
    /// A single consent flag is forwarded to Unity Ads mediation.
    /// </summary>
    public interface IUnityAdsClient
    {
        /// <summary>
        /// Set the user GDPR consent information.
        /// </summary>
        /// <param name="consent">The consent of the user. `true` indicates the user has given 
        /// consent. `false` would restricted certain services for users in the EEA region.
        /// </param>
        void SetGDPRConsentMetaData(bool consent);
    }
}
