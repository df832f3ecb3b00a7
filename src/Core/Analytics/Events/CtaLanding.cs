namespace Veldetro.Core.Analytics.Events {
  /// <summary>A resolved landing: its kind, and for content and tools the flow and content id.</summary>
  public sealed class CtaLanding {
    public CtaLandingKind Kind { get; set; }
    public string Flow { get; set; }
    public string ContentId { get; set; }
  }
}
