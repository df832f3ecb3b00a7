/*
 * Whether a key-light profile was tested in software or on hardware.
 */
namespace Veldetro.Core.Recording.KeyLights {
  public enum KeyLightVerification {
    SoftwareTested,
    PhysicallyTested
  }
}
