using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Users.Installs
{
    /// <summary>
    /// Where an install came from: the page it landed on, the referrer and the campaign (utm_*)
    /// parameters, sent only with the tracking permission the user gave.
    /// </summary>
    public class InstallAttribution : TransientObject
    {
        public string LandingPath { get; set; }
        public string Referrer { get; set; }
        public string UtmSource { get; set; }
        public string UtmMedium { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmTerm { get; set; }
        public string UtmContent { get; set; }

        public TrackingPreference Permission { get; set; }

        [InputIgnore, OutputIgnore]
        public bool IsEmpty =>
            string.IsNullOrWhiteSpace(LandingPath) && string.IsNullOrWhiteSpace(Referrer)
            && string.IsNullOrWhiteSpace(UtmSource) && string.IsNullOrWhiteSpace(UtmMedium)
            && string.IsNullOrWhiteSpace(UtmCampaign) && string.IsNullOrWhiteSpace(UtmTerm)
            && string.IsNullOrWhiteSpace(UtmContent);
    }
}
