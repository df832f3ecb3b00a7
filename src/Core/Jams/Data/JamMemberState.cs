/*
 * A jam member's role and link: host, or a guest who is waiting, connected or disconnected.
 */
namespace Veldetro.Core.Jams.Data {
  public enum JamMemberState {
    Host,
    GuestWaiting,
    GuestConnected,
    GuestDisconnected,
  }
}
