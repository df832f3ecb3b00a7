/*
 * Lifecycle states of a notification delivery, with None as the zero default.
 */
namespace Veldetro.Core.Notifications {
  public enum NotificationDeliveryStatus {
    None,
    Claimed,
    Accepted,
    Delivered,
    Unknown,
    RetryWait,
    Failed,
    Cancelled,
    Bounced,
    Complained
  }
}
