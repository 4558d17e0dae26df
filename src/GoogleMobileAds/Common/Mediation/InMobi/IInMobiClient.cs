/*
 * Declares a mediation client that passes GDPR consent on as string key-value pairs.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common.Mediation.InMobi
{
    public interface IInMobiClient
    {
        void UpdateGDPRConsent(Dictionary<string, string> consentObject);
    }
}
