/*
 * Rights categories for a musical work, with Unknown at zero.
 */
namespace Veldetro.Core.Songs.Catalogue {
  public enum MusicRightsKind {
    Unknown = 0,
    PublicDomain = 1,
    Cc0 = 2,
    PublicLicense = 3,
    NonCommercial = 4,
    NoDerivatives = 5,
    Restricted = 6,
  }
}
