/*
 * Describes a tracking policy as a kind, a version and grantable purposes, and builds it from a
 * kind plus requested purposes. Evaluators and preferences read these instances.
 */
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Data;

namespace Veldetro.Core.Analytics {
  public class TrackingPolicy : TransientObject {
    public TrackingPolicyKind Kind { get; set; }
    public int Version { get; set; } = TrackingPolicyEvaluator.CurrentVersion;
    public List<TrackingPurpose> Purposes { get; set; } = new List<TrackingPurpose>();
    /// <summary>
    /// Only Analytics counts as optional here; a null list gives false instead of throwing.
    /// </summary>
    public bool HasOptionalPurpose => Purposes!=null&&Purposes.Contains(TrackingPurpose.Analytics);

    /// <summary>
    /// For example, (ConsentRequired, Analytics, Analytics, Advertising) keeps just [Analytics],
    /// and AppStoreIos always gets an empty list.
    /// </summary>
    public static TrackingPolicy For(TrackingPolicyKind kind, params TrackingPurpose[] purposes) {
      return new TrackingPolicy {
        Kind=kind, Version=TrackingPolicyEvaluator.CurrentVersion,
        Purposes=kind==TrackingPolicyKind.AppStoreIos?new List<TrackingPurpose>():purposes.Where((p)=>p==TrackingPurpose.Analytics).Distinct().ToList(),
      };
    }
    /// <summary>
    /// A single instance shared by every caller, with no purposes.
    /// </summary>
    public static TrackingPolicy Unavailable { get; } = new TrackingPolicy {
      Kind=TrackingPolicyKind.Unavailable, Version=TrackingPolicyEvaluator.CurrentVersion, Purposes=new List<TrackingPurpose>(),
    };
  }
}
