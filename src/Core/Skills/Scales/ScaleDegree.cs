/*
 * Degrees of a seven-note scale as flags: Tonic is zero and the others are single bits from 1 to
 * 32.
 */
using System;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Scales {
  [ApiDocs("Represents the degree (formal name) for each relative note in a 7-note scale")]
  [Flags]
  public enum ScaleDegree {
    Tonic = 0,
    Supertonic = 1,
    Mediant = 2,
    Subdominant = 4,
    Dominant = 8,
    Submediant = 16,
    LeadingTone = 32,
  }
}
