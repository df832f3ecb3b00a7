using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A playback failure: what failed (a soundfont that did not load, audio that stayed suspended).</summary>
  public sealed class PlaybackParams : BaseParams {
    public string Failure { get; set; }
  }
}
