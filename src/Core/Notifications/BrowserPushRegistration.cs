using IZ.Core.Data;

namespace Veldetro.Core.Notifications {
  /// <summary>
  /// A browser's push subscription: the service endpoint and the keys that encrypt its messages.
  /// </summary>
  public class BrowserPushRegistration : TransientObject {
    public string Kind { get; set; }
    public string Endpoint { get; set; }
    public string P256dh { get; set; }
    public string Auth { get; set; }
  }
}
