using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A page shown: where, under which title, and the attribution the visit arrived with.</summary>
  public sealed class PageViewParams : BaseParams {
    public string Path { get; set; }
    public string Location { get; set; }
    public string Title { get; set; }
    public string Landing { get; set; }
    public string Referrer { get; set; }
    public string UtmSource { get; set; }
    public string UtmMedium { get; set; }
    public string UtmCampaign { get; set; }
    public string RevisionId { get; set; }
  }
}
