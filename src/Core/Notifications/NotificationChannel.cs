/*
 * Delivery channel for a notification; None is the default zero value.
 */
namespace Veldetro.Core.Notifications {
  public enum NotificationChannel {
    None,
    Email,
    Push
  }
}
