/*
 * Rights granted by a license, as uint bits; None grants nothing.
 */
using System;

namespace Veldetro.Core.Songs {
  [Flags]
  public enum LicenseGrant : uint {
    None = 0,
    Redistribute = 1u << 0,
    DerivativeWork = 1u << 1,
    CommercialUse = 1u << 2,
    AttributionRequired = 1u << 3,
    ShareAlike = 1u << 4,
  }
}
