using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>Content opened from somewhere other than a plain link, such as a recommendation.</summary>
  public sealed class ContentOpenParams : BaseParams {
    public string ContentType { get; set; }
    public string ContentId { get; set; }
    public string Source { get; set; }
    public int Slot { get; set; }
    public string PolicyVersion { get; set; }
    public string RevisionId { get; set; }
  }
}
