using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>The first note heard in this run of the app, and how long after start it came.</summary>
  public sealed class FirstNoteParams : BaseParams {
    public string Device { get; set; }
    public long MsSinceLoad { get; set; }
    public string Pitch { get; set; }
  }
}
