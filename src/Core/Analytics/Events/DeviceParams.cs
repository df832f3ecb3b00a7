using IZ.Core.Observability.Analytics;

namespace Veldetro.Core.Analytics.Events {
  /// <summary>A device connected: its kind ("midi-out" ...) and its name.</summary>
  public sealed class DeviceParams : BaseParams {
    public string Type { get; set; }
    public string Name { get; set; }
  }
}
