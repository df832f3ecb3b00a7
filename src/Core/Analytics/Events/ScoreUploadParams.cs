using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A score upload: the file format, its part count and how it ended.</summary>
  public sealed class ScoreUploadParams : BaseParams {
    public string Format { get; set; }
    public int PartCount { get; set; }
    public string Outcome { get; set; }
  }
}
