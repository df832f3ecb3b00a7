/*
 * Key light profiles; Off is zero, and the others name device-specific or generic channel output.
 */
namespace Veldetro.Core.Recording.KeyLights {
  public enum KeyLightProfileId {
    Off = 0,
    RoliLumi = 1,
    GenericChannel = 2,
    CasioLkS250 = 3
  }
}
