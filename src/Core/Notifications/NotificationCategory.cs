/*
 * Splits notifications into marketing and transactional kinds.
 */
namespace Veldetro.Core.Notifications {
  public enum NotificationCategory {
    Marketing,
    Transactional
  }
}
