/*
 * Reads, creates or removes the browser push subscription for the caller's context; each call
 * returns the resulting status.
 */
using System.Threading.Tasks;
using IZ.Core.Contexts;

namespace Veldetro.Core.Notifications {
  public interface IBrowserPushSubscriptions {
    Task<BrowserPushStatus> Status(IZContext context);
    Task<BrowserPushStatus> Subscribe(
      IZContext context,
      BrowserPushRegistration registration);
    Task<BrowserPushStatus> Unsubscribe(IZContext context);
  }
}
