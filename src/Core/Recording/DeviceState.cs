/*
 * Negative states are unavailable or missing; Available is zero and Selected is one.
 */
namespace Veldetro.Core.Recording {
  public enum DeviceState {
    Unavailable = -2,
    Missing = -1,
    Available = 0,
    Selected = 1,
  }
}
