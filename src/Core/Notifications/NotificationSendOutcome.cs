/*
 * Outcome of handing a notification to a sender; transient and permanent rejections are kept
 * separate.
 */
namespace Veldetro.Core.Notifications {
  public enum NotificationSendOutcome {
    None,
    Accepted,
    TransientRejected,
    PermanentRejected,
    Unknown,
    Gone
  }
}
