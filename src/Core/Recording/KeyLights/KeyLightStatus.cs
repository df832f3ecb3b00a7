/*
 * Key-light output states, covering setup, testing and several failure cases.
 */
namespace Veldetro.Core.Recording.KeyLights {
  public enum KeyLightStatus {
    Off,
    ChooseOutput,
    Ready,
    Testing,
    Unavailable,
    SysExDenied,
    Unsupported,
    Echoing
  }
}
