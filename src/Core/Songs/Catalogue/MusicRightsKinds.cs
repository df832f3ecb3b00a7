/*
 * Decides whether a rights kind clears publishing, and which licence the kind maps to.
 */
namespace Veldetro.Core.Songs.Catalogue
{
    public static class MusicRightsKinds
    {
        /// <summary>Unknown and Restricted rights give no clearance to publish.</summary>
        public static bool IsCleared(MusicRightsKind kind) =>
            kind != MusicRightsKind.Unknown && kind != MusicRightsKind.Restricted;

        /// <summary>
        /// PublicLicense maps to CC BY, NonCommercial to CC BY-NC and NoDerivatives to CC BY-ND.
        /// Unknown, and any kind not listed, gives License.Unknown.
        /// </summary>
        public static License ToLicense(MusicRightsKind kind)
        {
            return kind switch
            {
                MusicRightsKind.PublicDomain => License.PublicDomain,
                MusicRightsKind.Cc0 => License.Cc0,
                MusicRightsKind.PublicLicense => License.CcBy,
                MusicRightsKind.NonCommercial => License.CcByNc,
                MusicRightsKind.NoDerivatives => License.CcByNd,
                MusicRightsKind.Restricted => License.Reserved,
                _ => License.Unknown,
            };
        }
    }
}
