using System;
using System.Text.RegularExpressions;
using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// One stage of a PDF download signup flow. Ids only: an event whose fields carry an email, a
  /// token or another secret is not sent.
  /// </summary>
  public sealed class PdfSignupParams : BaseParams {
    static readonly Regex SecretPattern = new(@"@|(token|secret|password|code|key|sig)=|^eyJ|bearer\s",
      RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    public string Stage { get; set; }
    public string FlowId { get; set; }
    public int Attempt { get; set; }
    public string PageId { get; set; }
    public string ActionId { get; set; }
    public string DesignId { get; set; }
    public string ContentVersion { get; set; }
    public string Entitlement { get; set; }
    public string Surface { get; set; }
    public string Outcome { get; set; }

    public static string NewFlowId() => Guid.NewGuid().ToString("N");

    public static string EntitlementFor(int coinCost) => coinCost > 0 ? "coins" : "free";

    public static bool ContainsSecret(string value) => !string.IsNullOrEmpty(value) && SecretPattern.IsMatch(value);

    /// <summary>The name of the first field that carries a secret, or null.</summary>
    public string Secret() {
      if (ContainsSecret(Stage)) return nameof(Stage);
      if (ContainsSecret(FlowId)) return nameof(FlowId);
      if (ContainsSecret(PageId)) return nameof(PageId);
      if (ContainsSecret(ActionId)) return nameof(ActionId);
      if (ContainsSecret(DesignId)) return nameof(DesignId);
      if (ContainsSecret(ContentVersion)) return nameof(ContentVersion);
      if (ContainsSecret(Outcome)) return nameof(Outcome);
      return null;
    }
  }
}
