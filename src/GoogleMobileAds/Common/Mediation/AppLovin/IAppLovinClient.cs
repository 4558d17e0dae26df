using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common.Mediation.AppLovin
{
    /// <summary>
    /// Holds AppLovin setup and its two privacy flags, user consent and age restriction.
    /// </summary>
    public interface IAppLovinClient
    {
        /// <summary>
        /// Initializes AppLovin object.
        /// </summary>
        void Initialize();

        /// <param name="hasUserConsent">Whether the user has given consent
        /// for personalized or interest-based ads.</param>
        void SetHasUserConsent(bool hasUserConsent);

        /// <param name="isAgeRestrictedUser">Whether the user is age-restricted</param>
        void SetIsAgeRestrictedUser(bool isAgeRestrictedUser);
    }
}
