using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>
  /// A call-to-action flow's begin or completion. Time, interactions and reason are set only on
  /// completion.
  /// </summary>
  public sealed class CtaParams : BaseParams {
    public string Flow { get; set; }
    public string FlowId { get; set; }
    public string ContentId { get; set; }
    public string EntryPath { get; set; }
    public string Trigger { get; set; }
    public long? ActiveMs { get; set; }
    public int? Interactions { get; set; }
    public string CompletionReason { get; set; }
  }
}
