/*
 * Result of applying a provider event: the new status, last event time, whether it applied, and
 * three suppression switches.
 */
using System;

namespace Veldetro.Core.Notifications {
  public struct NotificationEventApplication {
    public NotificationDeliveryStatus Status;
    public DateTime? LastEventAt;
    public bool Applied;
    public bool SuppressBounce;
    public bool SuppressComplaint;
    public bool SuppressUnsubscribe;
  }
}
