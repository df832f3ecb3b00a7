/*
 * Turns a licence into the set of LicenseGrant flags it allows, using one switch. A null licence,
 * or one not listed, gets None.
 */
namespace Veldetro.Core.Songs
{
    /// <summary>
    /// What each licence lets others do with a work, and what it asks of them.
    /// </summary>
    public static class LicenseGrants
    {
        /// <summary>
        /// Open is everything a permissive licence allows; the cases below add requirement flags to
        /// it or drop parts of it.
        /// </summary>
        const LicenseGrant Open = LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.CommercialUse;

        public static LicenseGrant Of(License? license)
        {
            switch (license)
            {
                // Nc drops commercial use and Nd drops derivative work, so CcByNcNd keeps only
                // redistribution with attribution.
                case License.CcByNcNd:
                    return LicenseGrant.Redistribute | LicenseGrant.AttributionRequired;
                case License.CcByNd:
                    return LicenseGrant.Redistribute | LicenseGrant.CommercialUse | LicenseGrant.AttributionRequired;
                case License.CcByNc:
                    return LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.AttributionRequired;
                case License.CcByNcSa:
                    return LicenseGrant.Redistribute | LicenseGrant.DerivativeWork | LicenseGrant.AttributionRequired | LicenseGrant.ShareAlike;
                case License.CcBySa:
                    return Open | LicenseGrant.AttributionRequired | LicenseGrant.ShareAlike;
                case License.CcBy:
                case License.Mit:
                    return Open | LicenseGrant.AttributionRequired;
                // Gpl asks for share-alike but, unlike the Cc licences, not for attribution.
                case License.Gpl:
                    return Open | LicenseGrant.ShareAlike;
                // These four grant everything and carry no requirement flags.
                case License.GeneralUserGs:
                case License.Cc0:
                case License.PublicDomain:
                case License.Exercise:
                    return Open;
                // Reserved, Custom and Unknown land here and grant nothing; Grants in
                // LicenseExtensions reads a custom licence's recorded grants instead.
                default:
                    return LicenseGrant.None;
            }
        }
    }
}
