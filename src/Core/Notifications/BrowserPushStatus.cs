using IZ.Core.Data;

namespace Veldetro.Core.Notifications {
  /// <summary>
  /// Whether this browser is subscribed to push notifications.
  /// </summary>
  public class BrowserPushStatus : TransientObject {
    public bool Subscribed { get; set; }
  }
}
