using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Analytics {
  /// <summary>
  /// A visitor's answer to the tracking prompt.
  /// </summary>
  public class TrackingPreference : TransientObject {
    /// <summary>Validity of a stored answer (183 days).</summary>
    public static readonly TimeSpan Ttl = TimeSpan.FromDays(183);
    /// <summary>
    /// Checked against string length in characters, so a 2048-char string with multi-byte text
    /// exceeds 2048 bytes.
    /// </summary>
    public const int MaxBytes=2048;

    /// <summary>Granted purposes; never null after parse.</summary>
    public List<TrackingPurpose> Granted { get; set; } = new List<TrackingPurpose>();
    public DateTime ChosenAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    public int PolicyVersion { get; set; }
    public TrackingPolicyKind PolicyKind { get; set; }

    /// <summary>
    /// Unknown and Advertising never count as granted, even if present in the list.
    /// </summary>
    public bool Grants(TrackingPurpose purpose) => purpose!=TrackingPurpose.Unknown&&purpose!=TrackingPurpose.Advertising&&Granted!=null&&Granted.Contains(purpose);

    public bool IsValid(TrackingPolicy policy,DateTime utcNow) {
      // Both the current policy and the stored answer must be consent-required or no-prompt;
      // app-store and unavailable kinds never validate.
      if(policy.Kind!=TrackingPolicyKind.ConsentRequired&&policy.Kind!=TrackingPolicyKind.NoPromptPermitted) return false;
      if(PolicyKind!=TrackingPolicyKind.ConsentRequired&&PolicyKind!=TrackingPolicyKind.NoPromptPermitted) return false;
      // Any version change invalidates the stored answer, so the visitor is asked again.
      if(PolicyVersion!=policy.Version) return false;
      // Never upgrade a lack of consent: a consent-required policy cannot be
      // satisfied by a stored no-prompt answer for the same version.
      if(IsStricter(policy.Kind,PolicyKind)) return false;
      // Allows five minutes of clock skew: chosen at 12:04 passes a 12:00 check, 12:06 does not.
      if(ExpiresAt<=utcNow||ChosenAt>utcNow.AddMinutes(5)) return false; // expired or future-dated
      if(Granted==null||Granted.Any((p)=>p==TrackingPurpose.Unknown||p==TrackingPurpose.Advertising)) return false; // out-of-contract grant
      return true;
    }

    /// <summary>True when the current policy is STRICTER than the stored one (consent-required now
    /// while the stored preference came from a permitted-without-prompt country). Pure function.</summary>
    public static bool IsStricter(TrackingPolicyKind current,TrackingPolicyKind stored) => current==TrackingPolicyKind.ConsentRequired&&stored==TrackingPolicyKind.NoPromptPermitted;

    /// <summary>
    /// Grants Analytics only when the policy offers it; otherwise accepting records an empty grant.
    /// </summary>
    public static TrackingPreference Accept(TrackingPolicy policy,DateTime utcNow) => new TrackingPreference {
      Granted=policy.HasOptionalPurpose?new List<TrackingPurpose> { TrackingPurpose.Analytics }:new List<TrackingPurpose>(),
      ChosenAt=utcNow, ExpiresAt=utcNow+Ttl, PolicyVersion=policy.Version, PolicyKind=policy.Kind,
    };
    public static TrackingPreference Reject(TrackingPolicy policy,DateTime utcNow) => new TrackingPreference {
      Granted=new List<TrackingPurpose>(), ChosenAt=utcNow, ExpiresAt=utcNow+Ttl, PolicyVersion=policy.Version, PolicyKind=policy.Kind,
    };

    /// <summary>Candidate JSON to a preference, or null for malformed, future-version, oversized,
    /// undated, or out-of-contract input.</summary>
    public static TrackingPreference Parse(string json,DateTime utcNow) {
      // Every rejection yields null, which callers treat as no stored answer.
      if(string.IsNullOrWhiteSpace(json)) return null;
      if(json.Length>MaxBytes) return null;
      try {
        var preference=IZ.Core.Json.ZJson.DeserializeObject<TrackingPreference>(json);
        if(preference==null) return null;
        // Zero or negative versions and versions newer than this build understands are refused.
        if(preference.PolicyVersion<=0||preference.PolicyVersion>TrackingPolicyEvaluator.CurrentVersion) return null;
        if(preference.ExpiresAt==default(DateTime)||preference.ChosenAt==default(DateTime)) return null;
        // Normalised here so Granted is never null after a successful parse.
        if(preference.Granted==null) preference.Granted=new List<TrackingPurpose>();
        if(preference.Granted.Any((p)=>p==TrackingPurpose.Unknown||p==TrackingPurpose.Advertising)) return null; // out-of-contract grant
        return preference;
      } catch {
        return null; // a corrupt value is 'no stored answer'
      }
    }
  }
}
