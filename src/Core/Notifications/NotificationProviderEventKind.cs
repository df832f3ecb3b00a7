/*
 * Event kinds a notification provider can report, from processing through delivery, engagement and
 * opt-outs.
 */
using System.ComponentModel.DataAnnotations;

namespace Veldetro.Core.Notifications {
  public enum NotificationProviderEventKind {
    None,
    Processed,
    Dropped,
    Deferred,
    Delivered,
    Bounce,
    Open,
    Click,
    Complaint,
    Unsubscribe
  }
}
