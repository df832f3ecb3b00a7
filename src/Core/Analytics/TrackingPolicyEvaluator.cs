using System;
using System.Collections.Generic;

namespace Veldetro.Core.Analytics {
  /// <summary>
  /// Chooses the privacy treatment from the measured country.
  /// </summary>
  public static class TrackingPolicyEvaluator {
    /// <summary>
    /// A stored preference whose PolicyVersion differs from this is rejected, and one above it
    /// fails to parse.
    /// </summary>
    public const int CurrentVersion=1;

    /// <summary>
    /// Countries outside the EEA that need consent: ISO 3166-1 alpha-2, case-insensitive.
    /// </summary>
    static readonly HashSet<string> ConsentRequired=new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
      "GB", "CN", "BR", "SG",
    };

    /// <summary>Evaluate a server country code + surface to a policy. Web prompt only where consent is needed.</summary>
    public static TrackingPolicy Evaluate(string country, string region, TrackingSurface surface) {
      // A null result means the country could not be read, which is treated as needing consent.
      string n=GeographyPolicy.Normalize(country);
      if(n==null) return TrackingPolicy.For(TrackingPolicyKind.ConsentRequired,TrackingPurpose.Analytics); // unknown country: ask for consent
      // EEA countries and the extra list get the prompt; every other known country gets no prompt,
      // with surface and region not consulted.
      if(GeographyPolicy.Eea.Contains(n)||ConsentRequired.Contains(n))
        return TrackingPolicy.For(TrackingPolicyKind.ConsentRequired,TrackingPurpose.Analytics); // web prompt fires
      return NoPrompt();
    }

    /// <summary>Apply a verdict the traffic endpoint already judged; without a verdict the country is
    /// treated as unknown.</summary>
    public static TrackingPolicy ForVerdict(TrackingVerdict verdict,TrackingSurface surface) => verdict!=null?verdict.ToPolicy():Evaluate(null,null,surface);

    /// <summary>
    /// Still carries Analytics, so an answer recorded under it can grant analytics without a
    /// prompt.
    /// </summary>
    static TrackingPolicy NoPrompt() => TrackingPolicy.For(TrackingPolicyKind.NoPromptPermitted,TrackingPurpose.Analytics);
  }
}
